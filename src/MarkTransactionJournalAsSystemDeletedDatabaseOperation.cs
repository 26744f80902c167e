/*
 * Builds a batch update that detaches one journal transaction from its business event and marks it
 * system deleted, matching by RecordId alone. The filter reaches the UpdateBatchOperation base as
 * a delegate. The id is copied into JournalTransactionId so CoalesceOperations can drop repeats
 * before execution.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    /// <summary>
    /// Batch update on journal transactions: matching rows get a null BusinessEventId and Status 1,
    /// system deleted.
    /// </summary>
    public class MarkTransactionJournalAsSystemDeletedDatabaseOperation : UpdateBatchOperation<VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses.JournalTransactionEntity>
    {
        public MarkTransactionJournalAsSystemDeletedDatabaseOperation(int journalTransactionId)
            : base(() => GetFilterExpression(journalTransactionId),
                   new UpdateSetValueExpression(JournalTransactionFields.BusinessEventId, null),
                   new UpdateSetValueExpression(JournalTransactionFields.Status, 1 /* 1 = system deleted */)
            )
        {
            JournalTransactionId = journalTransactionId;
        }

        internal int JournalTransactionId { get; set; }

        private static IFilterExpression GetFilterExpression(int journalTransactionId)
        {
            return new FieldPredicateExpression(JournalTransactionFields.RecordId, journalTransactionId);
        }

        /// <summary>
        /// Every operation for the same id writes identical values, so keeping only the first of
        /// each group has the same effect as running them all. For example, three operations on id
        /// 7 become one.
        /// </summary>
        public static IEnumerable<IDatabaseCommandOperation> CoalesceOperations(IEnumerable<MarkTransactionJournalAsSystemDeletedDatabaseOperation> source)
        {
            // group by unique key journalTransactionId
            return source
                .GroupBy(c => new { c.JournalTransactionId })
                .Select(g => g.First());
        }
    }
}
