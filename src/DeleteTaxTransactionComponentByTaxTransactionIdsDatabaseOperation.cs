/*
 * Deletes tax transaction components whose TaxTransactionId matches the given ids, removing all
 * components of those transactions in one filtered delete. The filter comes from a lambda passed
 * to the base.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class DeleteTaxTransactionComponentByTaxTransactionIdsDatabaseOperation : DeleteEntityOperationByFilter<TaxTransactionComponentEntity>
    {
        public DeleteTaxTransactionComponentByTaxTransactionIdsDatabaseOperation(params int[] ids)
            : base(() => GetFilterExpression(ids))
        {
            // These are parent tax transaction ids, not component ids, and the array is shared
            // with the filter lambda.
            TaxTransactionIds = ids;
        }

        public int[] TaxTransactionIds { get; private set; }

        private static IFilterExpression GetFilterExpression(params int[] ids)
        {
            return new AndConjunctionExpression(new FieldPredicateExpression(TaxTransactionComponentFields.TaxTransactionId, ids));
        }
    }
}
