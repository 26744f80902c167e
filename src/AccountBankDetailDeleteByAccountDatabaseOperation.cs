/*
 * Deletes AccountBankDetail rows belonging to the given accounts. The ids are stored on RecordId
 * and captured by the lambda the base calls to build an AND filter. Its single predicate compares
 * AccountRecordId with the whole array.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class AccountBankDetailDeleteByAccountDatabaseOperation : DeleteEntityOperationByFilter<AccountBankDetailEntity>
    {
        /// <summary>
        /// Calling with no ids gives an empty array, which reaches the predicate unchanged.
        /// </summary>
        public AccountBankDetailDeleteByAccountDatabaseOperation(params int[] id) : base(() => GetFilterExpression(id))
        {
            RecordId = id;
        }

        public int[] RecordId { get; private set; }

        private static IFilterExpression GetFilterExpression(params int[] id)
        {
            return new AndConjunctionExpression
            (
                new FieldPredicateExpression(AccountBankDetailFields.AccountRecordId, id)  
            );
        }
    }
}
