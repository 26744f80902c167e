/*
 * Adds signed deltas to the purchase units, purchase amount and cost-of-sales columns of item
 * register rows that match any given item, year and month key, as one batched update. The base
 * operation receives the keys, a filter built lazily from them, and three add-delta set
 * expressions. CoalesceOperations flattens many operations into per-key deltas, sums them, skips
 * keys whose three sums are all zero, and regroups keys sharing identical sums.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
  // ReSharper disable once InconsistentNaming
  public class ItemRegisterUpdateSalesDatabaseOperation : UpdateBatchOnKeysOperation<ItemRegisterEntity, IItemRegisterKey>
  {
    /// <summary>
    /// The three deltas are shared by all keys of this instance.
    /// </summary>
    public ItemRegisterUpdateSalesDatabaseOperation(
      decimal units,
      decimal amount,
      decimal costOfSales,
      params IItemRegisterKey[] keys)
      : base(
          keys,
          () => GetFilterExpression(keys),
          new AddDeltaExpression(ItemRegisterFields.SoldUnits, units),
          new AddDeltaExpression(ItemRegisterFields.SoldAmount, amount),
          new AddDeltaExpression(ItemRegisterFields.CostOfSales, costOfSales))
    {
      // These copies feed CoalesceOperations; the set expressions above already hold their own
      // values, so later assignments don't affect this update.
      Units = units;
      Amount = amount;
      CostOfSales = costOfSales;
    }

    public decimal Units { get; set; }

    public decimal Amount { get; set; }

    public decimal CostOfSales { get; set; }

    private static IFilterExpression GetFilterExpression(IEnumerable<IItemRegisterKey> keys)
    {
      // The filter matches a row when ItemId, Year and Month all equal those of any one key.
      return new OrConjunctionExpression(
        keys.Select(key => new AndConjunctionExpression(
          new FieldPredicateExpression(ItemRegisterFields.ItemId, key.ItemId),
          new FieldPredicateExpression(ItemRegisterFields.Year, key.Year),
          new FieldPredicateExpression(ItemRegisterFields.Month, key.Month))));
    }

    public static IEnumerable<ItemRegisterUpdateSalesDatabaseOperation> CoalesceOperations(
      IEnumerable<ItemRegisterUpdateSalesDatabaseOperation> updateItemRegisterOperations)
    {
      // Example: operations adding units 5 and units 1 to the same key K become one entry for K
      // with units 6. Keys whose summed units, amount and cost are all zero never reach an
      // operation.
      return updateItemRegisterOperations.SelectMany(@_ => @_.Keys.Select(key => new
        {
          @_.Units,
          @_.Amount,
          @_.CostOfSales,
          key.ItemId,
          key.Year,
          key.Month
        }))
        .GroupBy(operation => new { operation.ItemId, operation.Year, operation.Month })
        .Select(g => new { g, unitsSum = g.Sum(c => c.Units) })
        .Select(c => new { c, amountSum = c.g.Sum(g => g.Amount) })
        .Select(c => new { c, costOfSalesSum = c.c.g.Sum(g => g.CostOfSales) })
        .Where(c => c.c.c.unitsSum != decimal.Zero || c.c.amountSum != decimal.Zero || c.costOfSalesSum != decimal.Zero)
        .Select(c => new { c.c.c.g.Key.ItemId, c.c.c.g.Key.Month, c.c.c.g.Key.Year, UnitsSum = c.c.c.unitsSum, AmountSum = c.c.amountSum, CostOfSalesSum = c.costOfSalesSum })
        .GroupBy(operation => new { operation.UnitsSum, operation.AmountSum, operation.CostOfSalesSum })
        .Select(g => new
        {
          g.Key.UnitsSum,
          g.Key.AmountSum,
          g.Key.CostOfSalesSum,
          Keys = g.Select(c =>
          {
            // Keys are recreated from the grouped fields instead of reusing input key objects.
            var key = ARLiveDynamicType<IItemRegisterKey>.NewInstance();
            key.ItemId = c.ItemId;
            key.Year = c.Year;
            key.Month = c.Month;
            return key;
          })
        })
        .Select(c => new ItemRegisterUpdateSalesDatabaseOperation(c.UnitsSum, c.AmountSum, c.CostOfSalesSum, c.Keys.ToArray()));
    }
  }
}
