/*
 * Sets ParentPtr on the single Account row whose RecordId equals accountId. The update batch base
 * receives a filter factory and one set expression.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class AccountUpdateParentIdDatabaseOperation : UpdateBatchOperation<AccountEntity>
    {
        /// <summary>
        /// parentAccountId is nullable, and a null is passed through unchanged as the value for
        /// ParentPtr.
        /// </summary>
        public AccountUpdateParentIdDatabaseOperation(int accountId, int? parentAccountId) : base
            (
                () => GetFilterExpression(accountId),
                new IUpdateSetExpression[]
                {
                    new UpdateSetValueExpression(AccountFields.ParentPtr, parentAccountId)
                }
            )
        {
        }
       
        private static IFilterExpression GetFilterExpression(int accountId)
        {
            return new FieldPredicateExpression(AccountFields.RecordId, accountId);
        }
    }
}
