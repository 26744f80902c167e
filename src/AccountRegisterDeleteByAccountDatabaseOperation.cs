/*
 * Deletes AccountRegister rows by the account they belong to. The ids are kept on RecordId, and
 * the base calls the lambda to build an AND filter with one AccountId predicate over the whole
 * array.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class AccountRegisterDeleteByAccountDatabaseOperation : DeleteEntityOperationByFilter<AccountRegisterEntity>
    {
        /// <summary>
        /// The lambda captures the array itself, so the filter sees its contents at the time the
        /// base invokes the delegate.
        /// </summary>
        public AccountRegisterDeleteByAccountDatabaseOperation(params int[] id) : base(() => GetFilterExpression(id))
        {
            RecordId = id;
        }

        public int[] RecordId { get; private set; }

        private static IFilterExpression GetFilterExpression(params int[] id)
        {
            return new AndConjunctionExpression
            (
                new FieldPredicateExpression(AccountRegisterFields.AccountId, id)
            );
        }
    }
}
