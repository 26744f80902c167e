/*
 * xUnit tests that build delete, save and find operations and check what each one produces. For
 * deletes, they check the entity type and the rendered filter, and that duplicate deletes merge
 * into one per id. For saves, they check the entity an inventory-pool update builds. For finds,
 * they check the visitor that maps the first command of an asked-for type. Filters are compared as
 * the "SQL text | parameter values" string that Rendered.Filter produces, and the JournalLine
 * helper builds the nested input lines.
 */
using System.Linq;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using VALNEVIK.Huxley.Services.API.Entities;
using Xunit;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Tests
{
    /// <summary>
    /// Deletes by filter, saves of entities, and finding a command among commands.
    /// </summary>
    public class DeleteSaveFindTests
    {
        [Fact]
        public void AccountsAreDeletedByRecordIds()
        {
            var operation = new AccountDeleteByRecordIdDatabaseOperation(41, 42);

            Assert.Equal(typeof(AccountEntity), operation.GetEntityType());
            Assert.Equal("RecordId IN (@p1, @p2) | 41, 42", Rendered.Filter(operation.UpdateFilter()));
        }

        [Fact]
        public void BankFeedJournalLinesAreDeletedByAnOrOfIdPairs()
        {
            var operation = new DeleteBankFeedJournalLinesByBankFeedTransactionIdAndJournalLineIdDatabaseOperation(new[] { JournalLine(1, 10), JournalLine(2, 20) });

            Assert.Equal(
                "(BankFeedTransactionId IN (@p1) AND JournalLineId IN (@p2)) OR (BankFeedTransactionId IN (@p3) AND JournalLineId IN (@p4)) | 1, 10, 2, 20",
                Rendered.Filter(operation.UpdateFilter()));
        }

        [Fact]
        public void PayRunDocumentDeletesMergeToOnePerId()
        {
            var merged = PayRunDocumentDeleteEntityOperationByFilter.CoalesceOperations(new[]
            {
                new PayRunDocumentDeleteEntityOperationByFilter(4),
                new PayRunDocumentDeleteEntityOperationByFilter(9),
                new PayRunDocumentDeleteEntityOperationByFilter(4)
            });

            // Id 4 appears twice and leaves a single operation. The ids are sorted before
            // comparing so the check does not depend on the order the merge returns them.
            Assert.Equal(new[] { 4, 9 }, merged.Select(operation => operation.RecordId).OrderBy(id => id));
        }

        [Fact]
        public void InventoryPoolSaveUpdatesTheExistingPoolWithACopiedChangeCounter()
        {
            byte[] changeCtr = { 0, 0, 0, 5 };
            InventoryPoolEntity entity = new UpdateInventoryPoolDatabaseOperation(9, changeCtr, 12.5m, true).Entity;
            // The caller's array is changed after construction, so the asserts below only pass if
            // the entity kept its own copy of the counter.
            changeCtr[3] = 6;

            Assert.False(entity.IsNew);
            Assert.Equal(9, entity.RecordId);
            Assert.Equal(12.5, entity.Quantity);
            Assert.True(entity.IsClosed);
            var field = entity.Fields[InventoryPoolFields.ChangeCtr.Name];
            Assert.Equal(new byte[] { 0, 0, 0, 5 }, (byte[])field.CurrentValue);
            Assert.Equal(new byte[] { 0, 0, 0, 5 }, (byte[])field.DbValue);
            // The current and database values must be separate arrays so that changing one cannot
            // alter the other.
            Assert.NotSame(field.CurrentValue, field.DbValue);

            // A null change counter leaves the field null instead of failing.
            var withoutChangeCtr = new UpdateInventoryPoolDatabaseOperation(9, null, 1m, false).Entity;
            Assert.Null(withoutChangeCtr.Fields[InventoryPoolFields.ChangeCtr.Name].CurrentValue);
        }

        [Fact]
        public void FindVisitorMapsTheFirstOperationOfTheTypeAskedFor()
        {
            var visitor = new FindDatabaseOperationVisitor<AccountDeleteByRecordIdDatabaseOperation, int[]>(operation => operation.RecordIds);

            Assert.Equal(new[] { 1 }, visitor.Visit(new IDatabaseCommandOperation[]
            {
                new BusinessEventDeleteByRecordIdDatabaseOperation(3),
                new AccountDeleteByRecordIdDatabaseOperation(1),
                new AccountDeleteByRecordIdDatabaseOperation(2)
            }));
            // With no operation of the asked-for type in the list, Visit returns null.
            Assert.Null(visitor.Visit(new IDatabaseCommandOperation[] { new EditAggregateDatabaseOperation() }));
        }

        private static ISAPIBankFeedJournalLine JournalLine(int bankFeedTransactionId, int journalLineId)
        {
            // The delete reads the transaction id from the line itself and the journal line id
            // from its JournalLine child, so both levels are filled.
            var line = ARLiveDynamicType<ISAPIBankFeedJournalLine>.NewInstance();
            line.BankFeedTransactionId = bankFeedTransactionId;
            line.JournalLine = ARLiveDynamicType<ISAPIJournalLine>.NewInstance();
            line.JournalLine.Id = journalLineId;
            return line;
        }
    }
}
