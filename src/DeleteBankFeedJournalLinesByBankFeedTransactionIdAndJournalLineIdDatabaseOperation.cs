/*
 * Deletes BankFeedJournalLine rows identified by pairs of bank feed transaction id and journal
 * line id. The pairs come from the given keys. No state is kept, and the filter is built only when
 * the base calls the lambda.
 */
using System.Collections.Generic;
using System.Linq;

using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using VALNEVIK.Huxley.Services.API.Entities;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class DeleteBankFeedJournalLinesByBankFeedTransactionIdAndJournalLineIdDatabaseOperation : DeleteEntityOperationByFilter<BankFeedJournalLineEntity>
    {
        public DeleteBankFeedJournalLinesByBankFeedTransactionIdAndJournalLineIdDatabaseOperation(IEnumerable<ISAPIBankFeedJournalLine> keys) : base
            (
                () => GetFilterExpression(keys)    
            )
        {
        }
        
        private static IFilterExpression GetFilterExpression(IEnumerable<ISAPIBankFeedJournalLine> keys)
        {
            return new OrConjunctionExpression(keys.Select(key => new AndConjunctionExpression(new FieldPredicateExpression(BankFeedJournalLineFields.BankFeedTransactionId, key.BankFeedTransactionId), new FieldPredicateExpression(BankFeedJournalLineFields.JournalLineId, key.JournalLine.Id))));
        }
    }
}
