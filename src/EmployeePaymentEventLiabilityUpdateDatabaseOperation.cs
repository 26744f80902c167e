/*
 * Builds a batch update on employee payment event lines that sets IsLiabilityPaid for one line id.
 * The UpdateBatchOperation base gets the filter as a delegate and a single set expression built
 * from the same flag. The id and the target flag are also copied into internal properties.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class EmployeePaymentEventLiabilityUpdateDatabaseOperation : UpdateBatchOperation<VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses.EmployeePaymentEventLineEntity>
    {
        public EmployeePaymentEventLiabilityUpdateDatabaseOperation(bool isLiabilityPaid, int employeePaymentEventLineId)
            : base(
                  () => GetFilterExpression(employeePaymentEventLineId, isLiabilityPaid),
                  new UpdateSetValueExpression(EmployeePaymentEventLineFields.IsLiabilityPaid, isLiabilityPaid)
            )
        {
            // These copies only mirror the arguments. The filter delegate and the set expression
            // already hold the constructor arguments, so changing these properties later does not
            // alter what the update matches or writes.
            EmployeePaymentEventLineId = employeePaymentEventLineId;
            IsLiabilityPaid = isLiabilityPaid;
        }

        internal bool IsLiabilityPaid { get; set; }

        internal int EmployeePaymentEventLineId { get; set; }

        /// <summary>
        /// Matches by line RecordId and only when the flag differs from the target, so setting the
        /// existing value updates no rows.
        /// </summary>
        private static IFilterExpression GetFilterExpression(int employeePaymentEventLineId, bool isLiabilityPaid)
        {
            return new AndConjunctionExpression(
                        new FieldPredicateExpression(EmployeePaymentEventLineFields.RecordId, employeePaymentEventLineId),
                        new FieldPredicateExpression(EmployeePaymentEventLineFields.IsLiabilityPaid, !isLiabilityPaid)
            );
        }
    }
}
