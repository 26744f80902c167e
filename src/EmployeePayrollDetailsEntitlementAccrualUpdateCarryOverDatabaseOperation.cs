/*
 * Adds a decimal delta to the CarryOver column of entitlement accrual rows matched by details id,
 * entitlement category id and payroll year, and merges many such updates. The constructor gives
 * the base the keys, a filter built on demand and one add-delta set expression. CoalesceOperations
 * nets the deltas per distinct key and drops keys that net to zero. It then groups the remaining
 * keys by their net delta, so each resulting operation carries every key that shares that delta.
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
	public class EmployeePayrollDetailsEntitlementAccrualUpdateCarryOverDatabaseOperation :
		UpdateBatchOnKeysOperation<EmployeePayrollDetailsEntitlementAccrualEntity, IEmployeePayrollDetailsEntitlementAccrualKey>
	{
		public EmployeePayrollDetailsEntitlementAccrualUpdateCarryOverDatabaseOperation(decimal delta,
			params IEmployeePayrollDetailsEntitlementAccrualKey[] keys) :
				base(
					keys,
					() => GetFilterExpression(keys),
					new IUpdateSetExpression[]
					{
						new AddDeltaExpression(EmployeePayrollDetailsEntitlementAccrualFields.CarryOver,
							delta)
					})
		{
			// Stored so CoalesceOperations can sum it per key.
			Delta = delta;
		}

		public decimal Delta { get; set; }

		private static IFilterExpression GetFilterExpression(
			IEnumerable<IEmployeePayrollDetailsEntitlementAccrualKey> keys)
		{
			// There is no null check here; each key becomes an AND of all three fields, and the
			// keys are joined by OR.
			return new OrConjunctionExpression(
				keys.Select(
					key =>
					new AndConjunctionExpression(
						new FieldPredicateExpression(EmployeePayrollDetailsEntitlementAccrualFields.EmployeePayrollDetailsId,
						key.EmployeePayrollDetailsId),
						new FieldPredicateExpression(EmployeePayrollDetailsEntitlementAccrualFields.EntitlementPayrollCategoryId,
						key.EntitlementPayrollCategoryId),
						new FieldPredicateExpression(EmployeePayrollDetailsEntitlementAccrualFields.PayrollYear,
						key.PayrollYear))));
		}

		public static IEnumerable<EmployeePayrollDetailsEntitlementAccrualUpdateCarryOverDatabaseOperation>
			CoalesceOperations(
			IEnumerable<EmployeePayrollDetailsEntitlementAccrualUpdateCarryOverDatabaseOperation>
				updateAccountRegisterOperations)
		{
			var flattenedOperations = updateAccountRegisterOperations.SelectMany(
				_ =>
				_.Keys.Select(
					key =>
					new
					{
						EmployeePayrollDetailsId = key.EmployeePayrollDetailsId,
						EntitlementPayrollCategoryId = key.EntitlementPayrollCategoryId,
						PayrollYear = key.PayrollYear,
						Delta = _.Delta
					}));

			// Two groupings: first by key to sum deltas, then by net delta. Example: A +2, A +1, B
			// +3, C -1, C +1 give A 3, B 3, C 0; C is dropped, and one operation with delta 3
			// holds A and B.
			var groupedGroups = flattenedOperations.GroupBy(
				operation =>
				new
				{
					EmployeePayrollDetailsId = operation.EmployeePayrollDetailsId,
					EntitlementPayrollCategoryId = operation.EntitlementPayrollCategoryId,
					PayrollYear = operation.PayrollYear
				}).Select(g => new { g, deltaSum = g.Sum(c => c.Delta) })
											 .Where(c => c.deltaSum != decimal.Zero)
											 .Select(c => new
											 {
												 EmployeePayrollDetailsId = c.g.Key.EmployeePayrollDetailsId,
												 EntitlementPayrollCategoryId = c.g.Key.EntitlementPayrollCategoryId,
												 PayrollYear = c.g.Key.PayrollYear,
												 deltaSum = c.deltaSum
											 })
											 .GroupBy(operation => new
											 {
												 DeltaSum = operation.deltaSum
											 })
											 .Select(g => new
											 {
												 Delta = g.Key.DeltaSum,
												 Keys = g.Select(c =>
												 {
													 // Each key appears once here, because the first
													 // grouping has already merged duplicates.
													 var key = ARLiveDynamicType<IEmployeePayrollDetailsEntitlementAccrualKey>.NewInstance();
					
													 key.EmployeePayrollDetailsId = c.EmployeePayrollDetailsId;
													 key.EntitlementPayrollCategoryId = c.EntitlementPayrollCategoryId;
													 key.PayrollYear = c.PayrollYear;
					
													 return key;
												 })
											 });

			// Lazy like the grouping above, so each enumeration builds fresh operations.
			var coalescedOperations = groupedGroups.Select( c=> new EmployeePayrollDetailsEntitlementAccrualUpdateCarryOverDatabaseOperation(c.Delta, c.Keys.ToArray()));
			return coalescedOperations;
		}
	}
}
