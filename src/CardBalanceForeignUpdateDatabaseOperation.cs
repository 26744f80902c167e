/*
 * Adds a foreign-currency amount and a local-currency amount to the balance of one card in one
 * foreign currency. It can also merge many such updates into fewer. Each operation keeps its card,
 * currency and both deltas, so CoalesceOperations can sum them per card and currency pair and
 * build one new operation per pair.
 */
using System;
using System.Linq;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using System.Collections.Generic;
using System.Collections.Concurrent;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
  public class CardBalanceForeignUpdateDatabaseOperation : UpdateBatchOperation<CardBalanceForeignEntity>
  {
    public int CardId
    {
      get;
      set;
    }

    public int ForeignCurrencyId
    {
      get;
      set;
    }

    public decimal DeltaForeign
    {
      get;
      set;
    }

    public decimal DeltaLocal
    {
      get;
      set;
    }

    public CardBalanceForeignUpdateDatabaseOperation(decimal deltaForeign, decimal deltaLocal, int cardId, int foreignCurrencyId)
      : base(() => GetFilterExpression(cardId, foreignCurrencyId),
        new AddDeltaExpression(CardBalanceForeignFields.CurrentBalanceForeign, deltaForeign),
        new AddDeltaExpression(CardBalanceForeignFields.CurrentBalanceLocal, deltaLocal))
    {
      CardId = cardId;
      ForeignCurrencyId = foreignCurrencyId;
      DeltaForeign = deltaForeign;
      DeltaLocal = deltaLocal;
    }

    private static IFilterExpression GetFilterExpression(int cardId, int foreignCurrencyId)
    {
      // Both key columns must match, so only the rows of that card in that currency are updated.
      IFilterExpression keysFilter =
        new AndConjunctionExpression(new FieldPredicateExpression(CardBalanceForeignFields.CardId, cardId),
            new FieldPredicateExpression(CardBalanceForeignFields.ForeignCurrencyId, foreignCurrencyId));

      return keysFilter;
    }

    public static IEnumerable<CardBalanceForeignUpdateDatabaseOperation> CoalesceOperations(IEnumerable<CardBalanceForeignUpdateDatabaseOperation> operationsToCoalesce)
    {
      // The key is the (card id, currency id) pair, and the value is the (foreign sum, local sum)
      // pair.
      var groupedByKeys = new ConcurrentDictionary<Tuple<int, int>, Tuple<decimal, decimal>>();

      foreach(var operation in operationsToCoalesce)
      {
        var key = new Tuple<int, int>(operation.CardId, operation.ForeignCurrencyId);
        // The first operation for a key is stored as it is, and each later one is added to it.
        // Example: card 5 in currency 2 with (10, 8) and then (-4, -3) gives (6, 5).
        groupedByKeys.AddOrUpdate(key, new Tuple<decimal, decimal>(operation.DeltaForeign, operation.DeltaLocal),
          (_key, _value) => new Tuple<decimal, decimal>(_value.Item1 + operation.DeltaForeign, _value.Item2 + operation.DeltaLocal));
      }

      // A pair is dropped only when both sums are zero, and a single nonzero sum keeps it. The
      // query is deferred, so new operations are built each time the result is enumerated.
      var grouped
        = groupedByKeys.Where(c => (c.Value.Item1 != 0 || c.Value.Item2 != 0))
                       .Select(c => new CardBalanceForeignUpdateDatabaseOperation(c.Value.Item1, c.Value.Item2, c.Key.Item1, c.Key.Item2));

      return grouped;
    }
  }
}
