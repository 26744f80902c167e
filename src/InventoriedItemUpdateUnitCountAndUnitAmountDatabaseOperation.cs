using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    /// <summary>
    /// This database operation will add (subtract for reversals) the unit amount and unit count to the inventoried items specified by the keys.
    /// Unit amounts are subtracted on e.g. purchase reversal, while unit counts are subtracted on sales.
    /// It does not check whether or not these values go below 0. Upstream lock checking will ensure these updates pass on this condition.
    /// Be mindful that It will not raise events to mark items associated with dependent batches. 
    /// You will have to mark them explicitly.
    /// </summary>
    public class InventoriedItemUpdateUnitCountAndUnitAmountDatabaseOperation : UpdateBatchOnKeysOperation<VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses.InventoriedItemEntity, IInventoriedItemKey>
    {
        
        /// <summary>
        /// keys must be non-empty to give a meaningful filter. Every matched item gets the same
        /// pair of deltas added.
        /// </summary>
        public InventoriedItemUpdateUnitCountAndUnitAmountDatabaseOperation(decimal deltaUnitAmount, decimal deltaUnitCount, params IInventoriedItemKey[] keys)
            : base(keys,
                   () => GetFilterExpression(keys),
                   new AddDeltaExpression(InventoriedItemFields.QuantityOnHandForPurchases /* For inventoried items, OnHand is always the sum of different (non-expired) pools*/ , deltaUnitCount),
                   new AddDeltaExpression(InventoriedItemFields.CurrentValueOnHandForPurchases /* For inventoried items, OnHand is always the sum of different (non-expired) pools */, deltaUnitAmount)
            )
        {
            DeltaUnitAmount = deltaUnitAmount;
            DeltaUnitCount = deltaUnitCount;
        }

        /// <summary>
        /// One predicate per key, ORed together. Only ItemId takes part in matching, so keys
        /// differing in other members select the same rows.
        /// </summary>
        private static IFilterExpression GetFilterExpression(IEnumerable<IInventoriedItemKey> keys)
        {
            IEnumerable<IFilterExpression> conjunctions = keys.Select(key =>
                new AndConjunctionExpression(
                    new FieldPredicateExpression(InventoriedItemFields.ItemId, key.ItemId)
                )
            );

            return new OrConjunctionExpression(conjunctions);
        }

        public decimal DeltaUnitAmount { get; set; }

        public decimal DeltaUnitCount { get; set; }

        /// <summary>
        /// Nets all deltas per ItemId across the operations, then regroups items whose net deltas
        /// are equal into one operation each. Example: item 7 gets (+10, +2) and (-4, -1), netting
        /// to (+6, +1). Item 9 nets (+6, +1) too, so both are updated by one statement. An item
        /// with (+5, 0) and (-5, 0) nets to zero and is dropped. Because the deltas are added
        /// rather than set, summing gives the same result as running them separately.
        /// </summary>
        public static IEnumerable<IDatabaseCommandOperation> CoalesceOperations(IEnumerable<InventoriedItemUpdateUnitCountAndUnitAmountDatabaseOperation> source)
        {
            // add operations with same unitAmount and unitCount
            var query = source // IEnumerable<InventoriedItemUpdateUnitCountAndUnitAmountDatabaseOperation>
                .SelectMany(@_ => @_.Keys.Select(key => new 
                { 
                    ItemId = key.ItemId, DeltaUnitAmount = @_.DeltaUnitAmount, DeltaUnitCount = @_.DeltaUnitCount
                })) // IEnumerable<{ItemId, DeltaUnitAmount, DeltaUnitCount}>
                .GroupBy(operation => new { operation.ItemId })
                .Select(g => new { g, sumUnitAmount = g.Sum(c => c.DeltaUnitAmount) })
                .Select(c => new { c, sumUnitCount = c.g.Sum(g => g.DeltaUnitCount) })
                // Filter out operations where the net effect of the Add on CurrentValueOnHand **and** QuantityOnHand for an item over all pools is zero
                .Where(c => c.c.sumUnitAmount != 0 || c.sumUnitCount != 0)
                .Select(c => new
                { 
                    ItemId = c.c.g.Key.ItemId, sumUnitAmount = c.c.sumUnitAmount, sumUnitCount = c.sumUnitCount
                }) // IEnumerable<{ItemId, SumOfUnitAmount, SumOfUnitCount}>
                .GroupBy(operation => new { operation.sumUnitAmount, operation.sumUnitCount }) // updates with the same deltas can be batched
                .Select(g => new { sumUnitAmount = g.Key.sumUnitAmount, sumUnitCount = g.Key.sumUnitCount, itemId = g.Select(c => { IInventoriedItemKey key = ARLiveDynamicType<IInventoriedItemKey>.NewInstance(); key.ItemId = c.ItemId; return key; }) });

            // Each output operation is built from newly created keys that carry only ItemId.
            return query.Select(c => new InventoriedItemUpdateUnitCountAndUnitAmountDatabaseOperation(c.sumUnitAmount, c.sumUnitCount, c.itemId.ToArray()));
        }
    }
}
