/*
 * Builds batched UPDATE operations that add a decimal delta to the CurrentBalance or
 * CurrentBalanceForeign column of AccountBalance rows, chosen by account id. Each constructor
 * hands the base class a deferred IN filter on AccountId and an AddDeltaExpression for its column.
 * It also keeps the ids and the delta, so CoalesceOperations can merge many queued operations.
 * Coalescing nets the deltas per account and drops accounts whose net change is zero. It then
 * regroups the rest into one operation per distinct net delta, so fewer UPDATE statements reach
 * the same balances.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.DatabaseOperations;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.Huxley.Domain.LLBLGen;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class AccountBalanceUpdateCurrentBalanceDatabaseOperation :
        UpdateBatchOperation<AccountBalanceEntity>
    {

        /// <summary>
        /// The filter closure captures the entityIds array itself, while EntityIds holds a separate
        /// copy. Replacing EntityIds later changes what CoalesceOperations sees, but not the rows
        /// the UPDATE filters on.
        /// </summary>
        public AccountBalanceUpdateCurrentBalanceDatabaseOperation(decimal delta , params Int32[] entityIds)
            : base(() => GetFilterExpression(entityIds),
                   new AddDeltaExpression(AccountBalanceFields.CurrentBalance, delta))
        {
            EntityIds = new List<Int32>(entityIds);
            Delta = delta;
        }

        internal IEnumerable<Int32> EntityIds { get; set; }

        internal Decimal Delta { get; set; }

        private static IFilterExpression GetFilterExpression(IEnumerable<Int32> entityIds)
        {
            return new FieldPredicateExpression(AccountBalanceFields.AccountId, entityIds);
        }

        /// <summary>
        /// Example: +5 on ids {1,2}, +3 on {2,3} and -5 on {1} net to id 1 = 0, id 2 = 8 and id 3 =
        /// 3. Id 1 is dropped and two operations result, +8 on [2] and +3 on [3]. Ids with equal
        /// net deltas share one operation.
        /// </summary>
        public static IEnumerable<AccountBalanceUpdateCurrentBalanceDatabaseOperation> CoalesceOperations(IEnumerable<AccountBalanceUpdateCurrentBalanceDatabaseOperation> operationsToCoalesce)
        {
            // Sums the deltas per account id. A duplicate id inside one operation is counted once,
            // as its IN filter matches the row once.
            var perId = new ConcurrentDictionary<int, decimal>();

            foreach (var operation in operationsToCoalesce)
            {
                foreach (int id in operation.EntityIds.Distinct())
                {
                    perId.AddOrUpdate(id, operation.Delta, (_key, _value) => _value + operation.Delta);
                }
            }

            var operations = new ConcurrentDictionary<decimal, IList<int>>();

            foreach (var item in perId)
            {
                // A zero net delta would leave the balance unchanged, so that id gets no
                // operation. If every id nets to zero, the result is empty.
                if (item.Value != decimal.Zero)
                {
                    operations.GetOrAdd(item.Value, new List<int>()).Add(item.Key);
                }                
            }

            // Select is deferred, so each enumeration of the returned sequence constructs new
            // operation instances from the grouped ids.
            return operations.Select(c => new AccountBalanceUpdateCurrentBalanceDatabaseOperation(c.Key, c.Value.ToArray()));
        }
    }

    /// <summary>
    /// Same construction and coalescing as the class above, applied to CurrentBalanceForeign
    /// instead of CurrentBalance.
    /// </summary>
    public class AccountBalanceUpdateCurrentBalanceForeignDatabaseOperation :
        UpdateBatchOperation<AccountBalanceEntity>
    {

        public AccountBalanceUpdateCurrentBalanceForeignDatabaseOperation(decimal delta , params Int32[] entityIds)
            : base(() => GetFilterExpression(entityIds),
                   new AddDeltaExpression(AccountBalanceFields.CurrentBalanceForeign, delta))
        {
            EntityIds = new List<Int32>(entityIds);
            Delta = delta;
        }

        internal IEnumerable<Int32> EntityIds { get; set; }

        internal Decimal Delta { get; set; }

        private static IFilterExpression GetFilterExpression(IEnumerable<Int32> entityIds)
        {
            return new FieldPredicateExpression(AccountBalanceFields.AccountId, entityIds);
        }

        public static IEnumerable<AccountBalanceUpdateCurrentBalanceForeignDatabaseOperation> CoalesceOperations(IEnumerable<AccountBalanceUpdateCurrentBalanceForeignDatabaseOperation> operationsToCoalesce)
        {
            var perId = new ConcurrentDictionary<int, decimal>();

            foreach (var operation in operationsToCoalesce)
            {
                // Distinct keeps an id repeated within one operation from adding its delta twice,
                // since its IN filter updates that row once.
                foreach (int id in operation.EntityIds.Distinct())
                {
                    perId.AddOrUpdate(id, operation.Delta, (_key, _value) => _value + operation.Delta);
                }
            }

            var operations = new ConcurrentDictionary<decimal, IList<int>>();

            foreach (var item in perId)
            {
                if (item.Value != decimal.Zero)
                {
                    operations.GetOrAdd(item.Value, new List<int>()).Add(item.Key);
                }                
            }

            return operations.Select(c => new AccountBalanceUpdateCurrentBalanceForeignDatabaseOperation(c.Key, c.Value.ToArray()));
        }
    }
}
