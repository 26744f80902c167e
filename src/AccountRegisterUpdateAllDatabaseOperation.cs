/*
 * Writes one register's values to every AccountRegister row matching a set of account/year/month
 * keys. The keys go to the UpdateBatchOnKeysOperation base both directly and through the filter
 * factory. All five set expressions carry the same values for every matched row.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class AccountRegisterUpdateAllDatabaseOperation : UpdateBatchOnKeysOperation<AccountRegisterEntity, IAccountRegisterKey>
    {
        /// <summary>
        /// The set values are read from register when the constructor runs. The filter, in
        /// contrast, is built only when the base calls the lambda. Activity and Adjustment come
        /// from both Register and Register13Period, each into its own field.
        /// </summary>
        public AccountRegisterUpdateAllDatabaseOperation(IAccountRegister register, params IAccountRegisterKey[] keys)
            : base
            (
                keys,
                () => GetFilterExpression(keys),
                new IUpdateSetExpression[]
                {
                    new UpdateSetValueExpression(AccountRegisterFields.Activity, register.Register.Activity.Value),
                    new UpdateSetValueExpression(AccountRegisterFields.Activity13Period, register.Register13Period.Activity.Value),
                    new UpdateSetValueExpression(AccountRegisterFields.Adjustment13Period, register.Register13Period.Adjustment.Value),
                    new UpdateSetValueExpression(AccountRegisterFields.Adjustment, register.Register.Adjustment.Value),
                    new UpdateSetValueExpression(AccountRegisterFields.UnitCount, register.UnitCount)
                }
            )
        {
        }


        /// <summary>
        /// Builds an OR of per-key ANDs. For example, account 7 with months 4 and 5 of one year
        /// gives (AccountId=7 AND Year AND Month=4) OR (AccountId=7 AND Year AND Month=5).
        /// </summary>
        private static IFilterExpression GetFilterExpression(IEnumerable<IAccountRegisterKey> keys)
        {
            return new OrConjunctionExpression(keys.Select(key => new AndConjunctionExpression
            (
                new FieldPredicateExpression(AccountRegisterFields.AccountId, key.AccountId),
                new FieldPredicateExpression(AccountRegisterFields.Year, key.Year),
                new FieldPredicateExpression(AccountRegisterFields.Month, key.Month)
            )));
        }
    }
}
