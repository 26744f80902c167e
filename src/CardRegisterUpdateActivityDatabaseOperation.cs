/*
 * Adds a signed amount to the activity of card register rows keyed by card, year and month, and
 * can merge many such updates. Each operation carries one delta and any number of keys.
 * CoalesceOperations flattens operations to one entry per key and sums the deltas per key. It then
 * drops zero sums and puts the keys that share a sum into one operation.
 */
using System.Linq;
using System.Collections.Generic;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using VALNEVIK.ARLive.Dynamic;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
  public class CardRegisterUpdateActivityDatabaseOperation : UpdateBatchOnKeysOperation<CardRegisterEntity, ICardRegisterKey>
  {
    public decimal Delta
    {
      get;
      set;
    }

    public CardRegisterUpdateActivityDatabaseOperation(decimal delta, params ICardRegisterKey[] keys)
      : base(keys, () => GetFilterExpression(keys),
        new AddDeltaExpression(CardRegisterFields.Activity, delta))
    {
      Delta = delta;
    }

    private static IFilterExpression GetFilterExpression(IEnumerable<ICardRegisterKey> keys)
    {
      // Each key becomes an AND of card, year and month, and the ORed groups match a row that fits
      // any one of the keys.
      IFilterExpression keyFilter =
        new OrConjunctionExpression(
          keys.Select(key => new AndConjunctionExpression(
            new FieldPredicateExpression(CardRegisterFields.CardId, key.CardId),
            new FieldPredicateExpression(CardRegisterFields.Year, key.Year),
            new FieldPredicateExpression(CardRegisterFields.Month, key.Month))
          ).ToArray()
        );

      return keyFilter;
    }

    public static IEnumerable<CardRegisterUpdateActivityDatabaseOperation> CoalesceOperations(IEnumerable<CardRegisterUpdateActivityDatabaseOperation> updateAccountRegisterOperations)
    {
      // Example: A has delta 5 on keys K1 and K2, B has delta -5 on K1, and C has delta 5 on K3.
      // K1 sums to 0 and is dropped. K2 and K3 both sum to 5, so they end up in one operation with
      // delta 5 and two keys. The result is deferred and is rebuilt on each enumeration.
      var grouped
        = updateAccountRegisterOperations
          .SelectMany(c => c.Keys.Select(key => new
          {
            c.Delta,
            key.CardId,
            key.Year,
            key.Month
          }))
          .GroupBy(operation => new { operation.CardId, operation.Year, operation.Month })
          .Select(g => new
          {
            g,
            deltaSum = g.Sum(c => c.Delta)
          })
          .Where(c => c.deltaSum != 0)
          .Select(c => new
          {
            c.g.Key.CardId,
            c.g.Key.Year,
            c.g.Key.Month,
            c.deltaSum
          })
          .GroupBy(operation => new { operation.deltaSum })
          .Select(g => new
          {
            g.Key.deltaSum,
            keys = g.Select(c =>
            {
              // Fresh key instances are created because the grouped values are anonymous objects,
              // not ICardRegisterKey values.
              var cardRegisterKey = ARLiveDynamicType<ICardRegisterKey>.NewInstance();
              cardRegisterKey.CardId = c.CardId;
              cardRegisterKey.Year = c.Year;
              cardRegisterKey.Month = c.Month;
              return cardRegisterKey;
            })
          })
          .Select(c => new CardRegisterUpdateActivityDatabaseOperation(c.deltaSum, c.keys.ToArray()));

      return grouped;
    }
  }
}
