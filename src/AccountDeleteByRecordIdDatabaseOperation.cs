/*
 * Deletes account rows whose RecordId matches the given ids. The base delete operation receives a
 * lambda that builds the filter from the captured ids array.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class AccountDeleteByRecordIdDatabaseOperation : DeleteEntityOperationByFilter<AccountEntity>
    {
        public AccountDeleteByRecordIdDatabaseOperation(params int[] ids)
            : base(() => GetFilterExpression(ids))
        {
            // RecordIds and the filter lambda share one array, so edits to its elements show up in
            // a filter built after the edit.
            RecordIds = ids;
        }

        public int[] RecordIds { get; private set; }

        private static IFilterExpression GetFilterExpression(params int[] ids)
        {
            return new AndConjunctionExpression(new FieldPredicateExpression(AccountFields.RecordId, ids));
        }
    }
}
