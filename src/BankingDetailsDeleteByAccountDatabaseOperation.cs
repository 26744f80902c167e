/*
 * Deletes banking detail rows whose RecordId, the field the filter uses, matches the given ids.
 * The base delete receives a lambda that builds that filter.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class BankingDetailsDeleteByAccountDatabaseOperation : DeleteEntityOperationByFilter<BankingDetailEntity>
    {
        public BankingDetailsDeleteByAccountDatabaseOperation(params int[] id)
            : base(() => GetFilterExpression(id))
        {
            // The stored array is the captured one, so edits to its elements also reach a filter
            // built later.
            RecordId = id;
        }

        public int[] RecordId { get; private set; }

        private static IFilterExpression GetFilterExpression(params int[] id)
        {
            return new AndConjunctionExpression(new FieldPredicateExpression(BankingDetailFields.RecordId, id));
        }
    }
}
