/*
 * Adds the same three deltas to the balances of every account register row matched by a set of
 * account, year and month keys, as one batch update. The constructor hands the base operation the
 * keys, a lambda-built OR filter and three add expressions, and keeps the deltas for
 * CoalesceOperations. CoalesceOperations merges many such operations into fewer ones. It sums the
 * deltas per key, drops keys whose totals are all zero, and shares one operation among keys with
 * equal totals.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class AccountRegisterUpdateBalanceDatabaseOperation : UpdateBatchOnKeysOperation<AccountRegisterEntity, IAccountRegisterKey>
    {
        public AccountRegisterUpdateBalanceDatabaseOperation(decimal delta, decimal delta13Period, decimal? deltaUnitCount, params IAccountRegisterKey[] keys)
            : base(keys, () => GetFilterExpression(keys),
                new AddDeltaExpression(AccountRegisterFields.Activity, delta),
                new AddDeltaExpression(AccountRegisterFields.Activity13Period, delta13Period),
                new AddDeltaExpression(AccountRegisterFields.UnitCount, deltaUnitCount))
        {
            // The add expressions received these decimal values at construction. Setting Delta or
            // Delta13Period later changes only what CoalesceOperations sums, not what this
            // operation applies.
            Delta = delta;
            Delta13Period = delta13Period;
            DeltaUnitCount = deltaUnitCount;
        }

        private static IFilterExpression GetFilterExpression(IEnumerable<IAccountRegisterKey> keys)
        {
            // Each key becomes AccountId AND Year AND Month, and the keys are ORed, so a row
            // matches if it equals any one key.
            return new OrConjunctionExpression(
                keys.Select(key => new AndConjunctionExpression(
                                        new FieldPredicateExpression(AccountRegisterFields.AccountId, key.AccountId),
                                        new FieldPredicateExpression(AccountRegisterFields.Year, key.Year),
                                        new FieldPredicateExpression(AccountRegisterFields.Month, key.Month)
                                        ))
                    );
        }

        public decimal Delta { get; set; }
        public decimal Delta13Period { get; set; }
        public decimal? DeltaUnitCount { get; private set; }

        /// <summary>
        /// Example: A adds 10 to keys K1 and K2, B adds -10 to K1, and C adds 10 to K3, all with
        /// zero 13-period deltas and null unit counts. K1 sums to 0 and is dropped. K2 and K3 both
        /// sum to 10, so one operation adding 10 to K2 and K3 is returned. The result is a deferred
        /// query, so each enumeration regroups the input and builds new operations and keys.
        /// </summary>
        public static IEnumerable<AccountRegisterUpdateBalanceDatabaseOperation> CoalesceOperations(
            IEnumerable<AccountRegisterUpdateBalanceDatabaseOperation> updateAccountRegisterOperations)
        {
            return updateAccountRegisterOperations
                .SelectMany(op => op.Keys
                    .Select(key => new
                    {
                        op.Delta,
                        op.Delta13Period,
                        op.DeltaUnitCount,
                        key.AccountId,
                        key.Year,
                        key.Month,
                    }))
                .GroupBy(operation => new { operation.AccountId, operation.Year, operation.Month })
                .Select(g => new { g, deltaSum = g.Sum(c => c.Delta) })
                .Select(c => new { c, delta13PeriodSum = c.g.Sum(g => g.Delta13Period) })
                .Select(c => new { c, deltaUnitCountSum = c.c.g.Any(by => by.DeltaUnitCount.HasValue) ? c.c.g.Sum(id => id.DeltaUnitCount) : (decimal?)null })
                .Where(c => c.c.c.deltaSum != 0M || c.c.delta13PeriodSum != 0M || (c.deltaUnitCountSum.HasValue && c.deltaUnitCountSum != 0))
                .Select(c => new
                {
                    c.c.c.g.Key.AccountId,
                    c.c.c.g.Key.Month,
                    c.c.c.g.Key.Year,
                    DeltaSum = c.c.c.deltaSum,
                    Delta13PeriodSum = c.c.delta13PeriodSum,
                    DeltaUnitCountSum = c.deltaUnitCountSum,
                })
                .GroupBy(operation => new { operation.DeltaSum, operation.Delta13PeriodSum, operation.DeltaUnitCountSum })
                .Select(g => new
                {
                    g.Key.DeltaSum,
                    g.Key.Delta13PeriodSum,
                    g.Key.DeltaUnitCountSum,
                    Keys = g.Select(c =>
                    {
                        // Fresh key instances are built from the grouped values instead of reusing
                        // the input keys.
                        var key = ARLiveDynamicType<IAccountRegisterKey>.NewInstance();
                        key.AccountId = c.AccountId;
                        key.Year = c.Year;
                        key.Month = c.Month;
                        return key;
                    }),
                })
                .Select(c => new AccountRegisterUpdateBalanceDatabaseOperation(c.DeltaSum, c.Delta13PeriodSum, c.DeltaUnitCountSum, c.Keys.ToArray()));
        }
    }
}
