/*
 * Adds an integer number to LastNumber on every sequence-number row whose RecordId is in a list,
 * and merges many such operations. Each operation keeps its ids and number so that
 * CoalesceOperations can total the increments per record. That method skips records whose total is
 * zero, then emits one operation per distinct total, covering every record that shares it. The
 * filter is supplied to the base class as a lambda, and the add expression is built at
 * construction.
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
    public class SequenceNumberUpdateLastNumberDatabaseOperation : UpdateBatchOperation<SequenceNumberEntity>
    {
        public SequenceNumberUpdateLastNumberDatabaseOperation(int number, params int[] entityIds)
            :
            base(
            () => GetFilterExpression(entityIds),
            new AddDeltaExpression(
                SequenceNumberFields.LastNumber, number))
        {
            // The list is a copy of the array for coalescing; the filter lambda captures the
            // original array.
            EntityIds = new List<int>(entityIds);
            Number = number;
        }

        internal IEnumerable<int> EntityIds { get; set; }

        internal int Number { get; set; }

        private static IFilterExpression GetFilterExpression(IEnumerable<int> entityIds)
        {
            return new FieldPredicateExpression(SequenceNumberFields.RecordId, entityIds);
        }

        public static IEnumerable<SequenceNumberUpdateLastNumberDatabaseOperation> CoalesceOperations(
            IEnumerable<SequenceNumberUpdateLastNumberDatabaseOperation> operationsToCoalesce)
        {
            // Maps record id to the sum of the numbers applied to it across all operations.
            var aggregatedOperations = new ConcurrentDictionary<int, int>();

            foreach (var _operation in operationsToCoalesce)
            {
                foreach (var _entityId in _operation.EntityIds.Distinct())
                {
                    // A record listed twice in one operation gets that operation's number added
                    // once, as its IN filter matches the record once.
                    aggregatedOperations.AddOrUpdate(_entityId, _operation.Number, (_key, _value) => _value + _operation.Number);
                }
            }

            // Second pass: inverts the totals so that records needing the same increment share one
            // operation.
            var reverseDictionary = new ConcurrentDictionary<int, IList<int>>();
            foreach (var _pair in aggregatedOperations)
            {
                // Example: (+1, ids 7 and 8) and (-1, id 7) leave 7 at zero, which is skipped, and
                // 8 at 1.
                if (_pair.Value != 0)
                {
                    // For example, totals 8 → 1 and 9 → 1 produce key 1 with ids [8, 9], which
                    // become one operation.
                    var _buffer = reverseDictionary.GetOrAdd(_pair.Value, new List<int>());

                    _buffer.Add(_pair.Key);
                }
            }

            // Deferred Select: each enumeration creates fresh operations, in an order the
            // dictionary does not define.
            return reverseDictionary.Select(c => new SequenceNumberUpdateLastNumberDatabaseOperation(c.Key, c.Value.ToArray()));
        }
    }
}
