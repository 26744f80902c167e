/*
 * Sets LastPurchasedPrice to one fixed value on each purchased item row whose ItemId is among the
 * given ids. It uses the batch update base class with a deferred filter and a set-value
 * expression.
 */
using System.Collections.Generic;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class PurchaseItemUpdateLastPurchasedPriceDatabaseOperation : UpdateBatchOperation<PurchasedItemEntity>
    {
        internal IEnumerable<int> EntityIds { get; set; }

        internal decimal LastPurchasedPrice { get; set; }

        public PurchaseItemUpdateLastPurchasedPriceDatabaseOperation(decimal lastPurchasedPrice, params int[] entityIds)
            :
                base(() => GetFilterExpression(entityIds),
                     new UpdateSetValueExpression(PurchasedItemFields.LastPurchasedPrice, lastPurchasedPrice))
        {
            // Copies the ids into a new list, so later changes to the caller's array do not alter
            // EntityIds.
            EntityIds = new List<int>(entityIds);
            LastPurchasedPrice = lastPurchasedPrice;
        }

        private static IFilterExpression GetFilterExpression(IEnumerable<int> entityIds)
        {
            // One predicate receives the whole id collection, and the constructor's lambda defers
            // building it until the base class asks.
            return new FieldPredicateExpression(PurchasedItemFields.ItemId, entityIds);
        }
    }
}
