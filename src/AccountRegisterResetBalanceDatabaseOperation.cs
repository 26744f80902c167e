/*
 * Overwrites Activity with amount and Activity13Period with amount13Period on account register
 * rows whose RecordId is among ids, as one batch update. Unlike the delta operation, it sets
 * values instead of adding to them, leaves UnitCount untouched and keeps no copy of the ids.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class AccountRegisterResetBalanceDatabaseOperation : UpdateBatchOperation<AccountRegisterEntity>
    {
        public AccountRegisterResetBalanceDatabaseOperation(decimal amount, decimal amount13Period, params int[] ids)
            : base(() => GetFilterExpression(ids), new UpdateSetValueExpression(AccountRegisterFields.Activity, amount), new UpdateSetValueExpression(AccountRegisterFields.Activity13Period, amount13Period))
        {
        }

        private static IFilterExpression GetFilterExpression(params int[] ids)
        {
            // The predicate is passed without an And wrapper and is the whole filter.
            return new FieldPredicateExpression(AccountRegisterFields.RecordId, ids);
        }
    }
}
