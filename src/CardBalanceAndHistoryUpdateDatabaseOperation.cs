/*
 * Applies one balance movement to the card balance-and-history rows of the given cards. Current
 * balance, total number paid and total days to pay are incremented. Last transaction date, last
 * payment date, highest transaction amount and highest balance are written through max-value set
 * expressions. The keys go to the base together with a filter built from them, and only the
 * balance amount is kept in a property.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
  public class CardBalanceAndHistoryUpdateDatabaseOperation : UpdateBatchOnKeysOperation<CardBalanceAndHistoryEntity, ICardBalanceAndHistoryKey>
  {
    public decimal Delta
    {
      get;
      set;
    }

    /// <summary>
    /// The highest-balance candidate is a field expression of CurrentBalance plus balanceAmount, so
    /// it uses the row's stored balance rather than a value known here. Example: a stored balance
    /// of 100 and an amount of 25 give a candidate of 125.
    /// </summary>
    public CardBalanceAndHistoryUpdateDatabaseOperation(decimal balanceAmount, decimal highestInvoiceAmount, DateTime? transactionDate, DateTime? paymentDate, int historyTotalNumberPaid, int historyTotalDaysToPay, params ICardBalanceAndHistoryKey[] keys)
      : base(keys, () => GetFilterExpression(keys),
        new AddDeltaExpression(CardBalanceAndHistoryFields.CurrentBalance, balanceAmount),
        new UpdateSetMaxValueExpression(CardBalanceAndHistoryFields.HistoryLastTransaction, transactionDate),
        new UpdateSetMaxValueExpression(CardBalanceAndHistoryFields.HistoryLastPayment, paymentDate),
        new UpdateSetMaxValueExpression(CardBalanceAndHistoryFields.HistoryHighestTransactionAmount, highestInvoiceAmount),
        new UpdateSetMaxValueExpression(CardBalanceAndHistoryFields.HistoryHighestBalance,
          new EntityField2("CalculatedHistoryHighestBalance", CardBalanceAndHistoryFields.CurrentBalance + balanceAmount)),
        new AddDeltaExpression(CardBalanceAndHistoryFields.HistoryTotalNumberPaid, historyTotalNumberPaid),
        new AddDeltaExpression(CardBalanceAndHistoryFields.HistoryTotalDaysToPay, historyTotalDaysToPay))
    {
      // Only the balance amount is kept. The dates, counts and highest amount exist only inside
      // the set expressions.
      Delta = balanceAmount;
    }

    private static IFilterExpression GetFilterExpression(IEnumerable<ICardBalanceAndHistoryKey> keys)
    {
      // Each key yields an AND group holding a single CardId predicate, and the groups are ORed
      // together. Keys for cards 1 and 2 therefore match the rows of either card.
      IFilterExpression keyFilter =
        new OrConjunctionExpression(
          keys.Select(key => new AndConjunctionExpression(
            new FieldPredicateExpression(CardBalanceAndHistoryFields.CardId, key.CardId))
          ).ToArray()
        );

      return keyFilter;
    }
  }
}
