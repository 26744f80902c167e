/*
 * Sets the CalculationBasis field on the payroll category rows whose RecordId equals recordId, as
 * a batch update. The constructor gives the base class a lambda that builds the filter, plus an
 * array of set expressions. The filter is built only when that lambda is invoked. The assignment
 * is built at once, while the object is constructed.
 */
using System.Collections.Generic;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.DatabaseOperations.SuperannuationCategory
{
    public class SuperannuationCategoryCalculationBasisDatabaseUpdateOperation : UpdateBatchOperation<PayrollCategoryEntity>
    {
        public SuperannuationCategoryCalculationBasisDatabaseUpdateOperation(int recordId, int calculationBasis)
            : base(() => GetFilterExpression(recordId), GetUpdateSetExpression(calculationBasis))
        {
        }

        private static IFilterExpression GetFilterExpression(int recordId)
        {
            return new FieldPredicateExpression(PayrollCategoryFields.RecordId, recordId);
        }

        private static IUpdateSetExpression[] GetUpdateSetExpression(int calculationBasis)
        {
            // The array always holds one assignment. The list form leaves room for more fields
            // without changing the constructor call.
            return new List<IUpdateSetExpression>
            {
                new UpdateSetValueExpression(PayrollCategoryFields.CalculationBasis, calculationBasis),
            }.ToArray();
        }
    }
}
