/*
 * Adds signed deltas to the sold units, sold amount and cost-of-sales columns of each item
 * register row whose item, year and month match one of the given keys, in one batched update. The
 * constructor gives the base operation the keys, a deferred filter built from them and three
 * add-delta set expressions. CoalesceOperations merges many operations by totalling deltas per
 * key, dropping all-zero totals and emitting one operation per distinct set of totals.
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
  public class ItemRegisterUpdatePurchaseDatabaseOperation : UpdateBatchOnKeysOperation<ItemRegisterEntity, IItemRegisterKey>
  {
    /// <summary>
    /// One set of three deltas applies to every key, so keys needing different amounts need
    /// separate instances.
    /// </summary>
    public ItemRegisterUpdatePurchaseDatabaseOperation(
      decimal units,
      decimal amount,
      decimal costOfSales,
      params IItemRegisterKey[] keys)
      : base(
          keys,
          () => GetFilterExpression(keys),
          new AddDeltaExpression(ItemRegisterFields.PurchaseUnits, units),
          new AddDeltaExpression(ItemRegisterFields.PurchaseAmount, amount),
          new AddDeltaExpression(ItemRegisterFields.CostOfSales, costOfSales))
    {
      // The deltas are also kept here for CoalesceOperations to read; changing them later does not
      // alter the set expressions already built.
      Units = units;
      Amount = amount;
      CostOfSales = costOfSales;
    }

    public decimal Units { get; set; }

    public decimal Amount { get; set; }

    public decimal CostOfSales { get; set; }

    private static IFilterExpression GetFilterExpression(IEnumerable<IItemRegisterKey> keys)
    {
      // Each key becomes ItemId AND Year AND Month equality, and those terms are joined by OR.
      return new OrConjunctionExpression(
        keys.Select(key => new AndConjunctionExpression(
          new FieldPredicateExpression(ItemRegisterFields.ItemId, key.ItemId),
          new FieldPredicateExpression(ItemRegisterFields.Year, key.Year),
          new FieldPredicateExpression(ItemRegisterFields.Month, key.Month))));
    }

    public static IEnumerable<ItemRegisterUpdatePurchaseDatabaseOperation> CoalesceOperations(
      IEnumerable<ItemRegisterUpdatePurchaseDatabaseOperation> updateItemRegisterOperations)
    {
      // Example: if one operation adds 2 units to key K and another adds -2, with zero amount and
      // cost, K totals zero everywhere and is dropped. If K1 and K2 both total 3 units, 10 amount
      // and 4 cost, the second GroupBy joins them into one operation.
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
            // New key instances are built from the grouped values rather than reusing the input
            // keys.
            var key = ARLiveDynamicType<IItemRegisterKey>.NewInstance();
            key.ItemId = c.ItemId;
            key.Year = c.Year;
            key.Month = c.Month;
            return key;
          })
        })
        .Select(c => new ItemRegisterUpdatePurchaseDatabaseOperation(c.UnitsSum, c.AmountSum, c.CostOfSalesSum, c.Keys.ToArray()));
    }
  }
}
