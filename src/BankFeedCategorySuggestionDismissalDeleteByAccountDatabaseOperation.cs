/*
 * Deletes bank feed category suggestion dismissal rows whose AccountId matches the given ids. A
 * filter-building lambda is passed to the base delete operation.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class BankFeedCategorySuggestionDismissalDeleteByAccountDatabaseOperation : DeleteEntityOperationByFilter<BankFeedCategorySuggestionDismissalEntity>
    {
        public BankFeedCategorySuggestionDismissalDeleteByAccountDatabaseOperation(params int[] id)
            : base(() => GetFilterExpression(id))
        {
            // The exposed array is the one the filter lambda captures, so element changes made
            // before the filter is built reach the filter too.
            RecordId = id;
        }

        public int[] RecordId { get; private set; }

        private static IFilterExpression GetFilterExpression(params int[] id)
        {
            return new AndConjunctionExpression(new FieldPredicateExpression(BankFeedCategorySuggestionDismissalFields.AccountId, id));
        }
    }
}
