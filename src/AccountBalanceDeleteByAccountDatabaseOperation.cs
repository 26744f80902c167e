/*
 * Deletes AccountBalance rows by account. The ids are kept on RecordIds and captured in a lambda
 * that the DeleteEntityOperationByFilter base calls to build the filter, an AND holding one
 * AccountId predicate that receives the whole array.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class AccountBalanceDeleteByAccountDatabaseOperation : DeleteEntityOperationByFilter<AccountBalanceEntity>
    {
        /// <summary>
        /// With params, callers can pass ids one by one, and passing none yields an empty array
        /// rather than null.
        /// </summary>
        public AccountBalanceDeleteByAccountDatabaseOperation(params int[] ids) : base(() => GetFilterExpression(ids))
        {
            RecordIds = ids;
        }

        public int[] RecordIds { get; private set; }

        private static IFilterExpression GetFilterExpression(params int[] ids)
        {
            return new AndConjunctionExpression
            (
                new FieldPredicateExpression(AccountBalanceFields.AccountId, ids)
            );
        }
    }
}
