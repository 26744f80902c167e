/*
 * Deletes tax transaction rows whose RecordId matches the given ids. The filter is built by a
 * lambda that the base delete operation receives.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class DeleteTaxTransactionByRecordIdsDatabaseOperation : DeleteEntityOperationByFilter<TaxTransactionEntity>
    {
        public DeleteTaxTransactionByRecordIdsDatabaseOperation(params int[] ids)
            : base(() => GetFilterExpression(ids))
        {
            // RecordIds and the filter lambda hold the same array, so later element changes also
            // affect a filter built after them.
            RecordIds = ids;
        }

        public int[] RecordIds { get; private set; }

        private static IFilterExpression GetFilterExpression(params int[] ids)
        {
            return new AndConjunctionExpression(new FieldPredicateExpression(TaxTransactionFields.RecordId, ids));
        }
    }
}
