/*
 * Adds a decimal delta to the Activity column of payroll category register rows picked by keys,
 * and merges many such updates into fewer ones. The constructor gives the base the keys, a lambda
 * that builds the row filter on demand, and one add-delta set expression. CoalesceOperations
 * flattens operations into (key, delta) pairs, sums the deltas per distinct key and yields one
 * operation per key whose net delta is nonzero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Huxley.API.Entities.PayrollAU;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
	public class EmployeePayrollCategoryRegisterUpdateActivityDatabaseOperation :
		UpdateBatchOnKeysOperation<EmployeePayrollCategoryRegisterEntity, IEmployeePayrollCategoryRegisterKey>
	{
		public EmployeePayrollCategoryRegisterUpdateActivityDatabaseOperation(decimal delta,
			params IEmployeePayrollCategoryRegisterKey[] keys) :
			base(
				keys,
				() => GetFilterExpression(keys),
				new IUpdateSetExpression[]
				{
					new AddDeltaExpression(EmployeePayrollCategoryRegisterFields.Activity, delta)
				})
		{
			// Kept here because the base only receives the set expression; CoalesceOperations
			// reads it back to sum deltas.
			Delta = delta;
		}

		public decimal Delta { get; set; }

		private static IFilterExpression GetFilterExpression(IEnumerable<IEmployeePayrollCategoryRegisterKey> keys)
		{
			// The check runs when the filter lambda is invoked; a single key without a registers
			// id makes the whole filter throw NotSupportedException.
			if (keys.Any(c => !c.EmployeePayrollCategoryRegistersId.HasValue))
			{
				throw new NotSupportedException(
					"Visitor must provide a valid value for 'EmployeePayrollCategoryRegsitersId'.");
			}

			// Only registers id and month are matched, so keys (5, m1) and (7, m2) give (id=5 AND
			// month=m1) OR (id=7 AND month=m2).
			return new OrConjunctionExpression(
				keys.Select(
					key =>
					new AndConjunctionExpression(
						new FieldPredicateExpression(
							EmployeePayrollCategoryRegisterFields.EmployeePayrollCategoryRegistersId,
							key.EmployeePayrollCategoryRegistersId.Value),
						new FieldPredicateExpression(EmployeePayrollCategoryRegisterFields.Month, key.Month))));
		}

		public static IEnumerable<EmployeePayrollCategoryRegisterUpdateActivityDatabaseOperation>
			CoalesceOperations(
			IEnumerable<EmployeePayrollCategoryRegisterUpdateActivityDatabaseOperation>
				updateEmployeePayrollCategoryRegisterOperations)
		{
			var flattenedOperations = updateEmployeePayrollCategoryRegisterOperations.SelectMany(
				_ =>
				_.Keys.Select(
					key =>
					new
					{
						EmployeePayrollCategoryRegistersId = key.EmployeePayrollCategoryRegistersId,
						Month = key.Month,
						EmployeePayrollDetailsId = key.EmployeePayrollDetailsId,
						PayrollCategoryId = key.PayrollCategoryId,
						PayrollCategoryType = key.PayrollCategoryType,
						Year = key.Year,
						Delta = _.Delta
					}));

			// Groups on all six key fields, so keys that differ only in year or category stay
			// apart; deltas +3 and -1 on one key net to 2, while +2 and -2 net to zero and that
			// key is dropped.
			var groupedGroups = flattenedOperations.GroupBy(
				operation =>
				new
				{
					EmployeePayrollCategoryRegistersId = operation.EmployeePayrollCategoryRegistersId,
					Month = operation.Month,
					EmployeePayrollDetailsId = operation.EmployeePayrollDetailsId,
					PayrollCategoryId = operation.PayrollCategoryId,
					PayrollCategoryType = operation.PayrollCategoryType,
					Year = operation.Year
				}).Select(g => new { g, deltaSum = g.Sum(c => c.Delta) }).Where(c => c.deltaSum != decimal.Zero)
											 .Select(
											      c =>
											      new
											      {
													  deltaSum = c.deltaSum,
													  g = c.g.Select(g =>
													  {
														  // Builds a key object for each grouped entry, so a
														  // key seen three times yields an operation that
														  // holds that key three times.
														  var key = ARLiveDynamicType<IEmployeePayrollCategoryRegisterKey>.NewInstance();

														  key.EmployeePayrollCategoryRegistersId = g.EmployeePayrollCategoryRegistersId;
														  key.Month = g.Month;
														  key.EmployeePayrollDetailsId = g.EmployeePayrollDetailsId;
														  key.PayrollCategoryId = g.PayrollCategoryId;
														  key.PayrollCategoryType = g.PayrollCategoryType;
														  key.Year = g.Year;

														  return key;
													  })
												  });

			// Deferred: enumerating the result again reruns the grouping and builds new operation
			// instances.
			var coalescedOperations = groupedGroups.Select(c => new EmployeePayrollCategoryRegisterUpdateActivityDatabaseOperation(c.deltaSum, c.g.ToArray()));
			return coalescedOperations;
		}
	}
}
