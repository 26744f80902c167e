/*
 * Sets ChartLevel on the single Account row whose RecordId equals accountId, through the update
 * batch base with one set expression.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class AccountUpdateLevelDatabaseOperation : UpdateBatchOperation<AccountEntity>
    {
        public AccountUpdateLevelDatabaseOperation(int accountId, short level) : base
            (
                () => GetFilterExpression(accountId),
                new IUpdateSetExpression[]
                {
                    new UpdateSetValueExpression(AccountFields.ChartLevel, level)
                }
            )
        {
        }

        /// <summary>
        /// The filter is a bare field predicate, not wrapped in an AND conjunction like the delete
        /// operations. Only one condition is needed here.
        /// </summary>
        private static IFilterExpression GetFilterExpression(int accountId)
        {
            return new FieldPredicateExpression(AccountFields.RecordId, accountId);
        }
    }
}
