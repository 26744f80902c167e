/*
 * Declares an update over payroll detail line entities keyed by detail line keys, with no set
 * expressions; building its filter is not supported.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
	public class EmployeePayrollDetailLineUpdatePayrollCategoryDatabaseOperation :
		UpdateBatchOnKeysOperation<EmployeePayrollDetailsLineEntity, IEmployeePayrollDetailLineKey>
	{
		public EmployeePayrollDetailLineUpdatePayrollCategoryDatabaseOperation(
			params IEmployeePayrollDetailLineKey[] keys) :
				base(keys, () => GetFilterExpression(keys), new IUpdateSetExpression[] { })
		{
		}

		private static IFilterExpression GetFilterExpression(IEnumerable<IEmployeePayrollDetailLineKey> keys)
		{
			// Every call throws NotSupportedException, so invoking the filter lambda handed to the
			// base fails.
			throw new NotSupportedException("EmployeePayrollDetailLineUpdatePayrollCategoryDatabaseOperation.GetFilterExpression()");
		}
	}
}
