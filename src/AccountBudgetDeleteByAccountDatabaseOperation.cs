/*
 * Deletes account budget rows whose AccountId matches the given ids. The base delete operation
 * receives a lambda that builds the filter from the captured ids array.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class AccountBudgetDeleteByAccountDatabaseOperation : DeleteEntityOperationByFilter<AccountBudgetEntity>
    {
        public AccountBudgetDeleteByAccountDatabaseOperation(params int[] id)
            : base(() => GetFilterExpression(id))
        {
            // The property keeps the same array instance the filter lambda captures, so changing
            // its elements also changes any filter built afterwards.
            RecordId = id;
        }

        public int[] RecordId { get; private set; }

        private static IFilterExpression GetFilterExpression(params int[] id)
        {
            return new AndConjunctionExpression(new FieldPredicateExpression(AccountBudgetFields.AccountId, id));
        }
    }
}
