/*
 * Adds a decimal delta to ConversionOpeningBalance on every account whose RecordId is in a list,
 * and merges many such operations into fewer. The constructor keeps the ids and the delta so that
 * CoalesceOperations can read them back. Coalescing sums the deltas per account and drops accounts
 * whose total is zero. It then groups the remaining accounts by equal total, so each distinct
 * total becomes one operation.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.ProfitSplit
{
    public class AccountUpdateConversionOpeningBalanceDatabaseOperation : UpdateBatchOperation<AccountEntity>
    {
        public AccountUpdateConversionOpeningBalanceDatabaseOperation(decimal delta, params int[] entityIds)
            :
            base(
            () => GetFilterExpression(entityIds),
            new AddDeltaExpression(
                AccountFields.ConversionOpeningBalance, delta))
        {
            // The list is a copy of the array; the filter lambda still captures the original
            // array.
            EntityIds = new List<int>(entityIds);
            Delta = delta;
        }

        internal IEnumerable<int> EntityIds { get; set; }

        internal decimal Delta { get; set; }

        private static IFilterExpression GetFilterExpression(IEnumerable<int> entityIds)
        {
            return new FieldPredicateExpression(AccountFields.RecordId, entityIds);
        }

        public static IEnumerable<AccountUpdateConversionOpeningBalanceDatabaseOperation> CoalesceOperations(
            IEnumerable<AccountUpdateConversionOpeningBalanceDatabaseOperation> operationsToCoalesce)
        {
            // First pass: running total of delta per account id.
            var aggregatedOperations = new ConcurrentDictionary<int, decimal>();

            foreach (var _operation in operationsToCoalesce)
            {
                // Distinct adds an operation's delta once per id, even when the id is listed twice
                // in that operation.
                foreach (var _entityId in _operation.EntityIds.Distinct())
                {
                    // Example: operations (+5, ids 1 and 2) and (-5, id 1) give totals 1 → 0 and 2
                    // → 5.
                    aggregatedOperations.AddOrUpdate(_entityId, _operation.Delta, (_key, _value) => _value + _operation.Delta);
                }
            }

            var reverseDictionary = new ConcurrentDictionary<decimal, IList<int>>();
            foreach (var _pair in aggregatedOperations)
            {
                // A zero total changes nothing, so it gets no update. In the example, account 1 is
                // dropped here.
                if (_pair.Value != 0)
                {
                    // Accounts with equal totals share one id list. For example, totals 2 → 5 and
                    // 3 → 5 give key 5 with ids [2, 3].
                    var _buffer = reverseDictionary.GetOrAdd(_pair.Value, new List<int>());

                    _buffer.Add(_pair.Key);
                }
            }

            // Select is deferred, so new operations are created each time the result is
            // enumerated. Their order follows the dictionary and is not defined. An empty input
            // yields an empty sequence.
            return reverseDictionary.Select(c => new AccountUpdateConversionOpeningBalanceDatabaseOperation(c.Key, c.Value.ToArray()));
        }
    }
}
