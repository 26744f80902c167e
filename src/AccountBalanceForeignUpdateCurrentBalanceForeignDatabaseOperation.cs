/*
 * Adds a foreign and a local delta to the current balances of the AccountBalanceForeign row for
 * one account and foreign currency. The constructor gives the base a filter factory and two
 * AddDeltaExpression set expressions, and keeps the same four values on properties.
 * CoalesceOperations reads those properties to merge many operations into at most one per account
 * and currency pair.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
	public class AccountBalanceForeignUpdateCurrentBalanceForeignDatabaseOperation : UpdateBatchOperation<AccountBalanceForeignEntity>
	{
		public AccountBalanceForeignUpdateCurrentBalanceForeignDatabaseOperation(decimal deltaForeign, decimal deltaLocal, int accountId, int foreignCurrencyId)
			: base
            (
				() => GetFilterExpression(accountId, foreignCurrencyId),
            new IUpdateSetExpression[]
            {
                new AddDeltaExpression(AccountBalanceForeignFields.CurrentBalanceForeign, deltaForeign),
                new AddDeltaExpression(AccountBalanceForeignFields.CurrentBalanceLocal, deltaLocal)
            }
			)
		{
            AccountId = accountId;
            ForeignCurrencyId = foreignCurrencyId;
            DeltaForeign = deltaForeign;
            DeltaLocal = deltaLocal;
		}

		/// <summary>
		/// The filter lambda captured the constructor arguments, not these properties. Setting
		/// AccountId or ForeignCurrencyId later changes grouping in CoalesceOperations but not the
		/// row the filter targets.
		/// </summary>
		public int AccountId { get; set; }

	    public int ForeignCurrencyId { get; set; }

	    internal decimal DeltaForeign { get; set; }

        internal decimal DeltaLocal { get; set; }

		private static IFilterExpression GetFilterExpression(int accountId, int foreignCurrencyId)
		{
			return new AndConjunctionExpression
            (
				new FieldPredicateExpression(AccountBalanceForeignFields.AccountId, accountId),
                new FieldPredicateExpression(AccountBalanceForeignFields.ForeignCurrencyId, foreignCurrencyId) 
            );
		}

		public static IEnumerable<AccountBalanceForeignUpdateCurrentBalanceForeignDatabaseOperation> CoalesceOperations(IEnumerable<AccountBalanceForeignUpdateCurrentBalanceForeignDatabaseOperation> operationsToCoalesce)
		{
            // Sums both deltas per (AccountId, ForeignCurrencyId) key; the update factory adds the
            // current operation's deltas to the running totals. For example, (5,2,+10,+8),
            // (5,2,-10,-8) and (5,3,+4,+3) become one operation for account 5, currency 3 with
            // deltas 4 and 3.
            var dictionary = new ConcurrentDictionary<Tuple<int, int>, Tuple<decimal, decimal>>();
            foreach (var operation in operationsToCoalesce)
            {
                var key = new Tuple<int, int>(operation.AccountId, operation.ForeignCurrencyId);
                dictionary.AddOrUpdate(key, new Tuple<decimal, decimal>(operation.DeltaForeign, operation.DeltaLocal), (_key, _value) => new Tuple<decimal, decimal>(_value.Item1 + operation.DeltaForeign, _value.Item2 + operation.DeltaLocal));
            }
            // Keys whose totals are both zero are dropped. The result follows dictionary order,
            // not input order, and is lazy, so each enumeration builds new operation objects.
            return dictionary.Where(c => c.Value.Item1 != decimal.Zero || c.Value.Item2 != decimal.Zero).Select(c => new AccountBalanceForeignUpdateCurrentBalanceForeignDatabaseOperation(c.Value.Item1, c.Value.Item2, c.Key.Item1, c.Key.Item2));
        }
    }
}
