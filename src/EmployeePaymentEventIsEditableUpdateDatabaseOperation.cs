/*
 * Builds a batch update on business events that sets IsEditable and IsDeletable together to one
 * value for a single event id. The filter reaches the UpdateBatchOperation base as a delegate,
 * while the set expressions are fixed at construction. The id and flag are also copied into
 * internal properties so CoalesceOperations can merge queued operations by event id before they
 * run.
 */
using System.Collections.Generic;
using System.Linq;

using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;


namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class EmployeePaymentEventIsEditableUpdateDatabaseOperation : UpdateBatchOperation<VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses.BusinessEventEntity>
    {
        public EmployeePaymentEventIsEditableUpdateDatabaseOperation(bool isEditable, int employeePaymentEventId)
            : base(
                  () => GetFilterExpression(employeePaymentEventId, isEditable),
                  new UpdateSetValueExpression(BusinessEventFields.IsEditable, isEditable),
                  new UpdateSetValueExpression(BusinessEventFields.IsDeletable, isEditable)
            )
        {
            EmployeePaymentEventId = employeePaymentEventId;
            IsEditable = isEditable;
            IsDeletable = isEditable;
        }

        internal bool IsEditable { get; set; }

        internal bool IsDeletable { get; set; }

        internal int EmployeePaymentEventId { get; set; }

        /// <summary>
        /// Matches the event's RecordId and requires IsEditable to be the opposite of the target.
        /// For example, a target of true matches only a row whose IsEditable is false, so repeating
        /// the current value updates nothing. IsDeletable is not tested, so it changes only on rows
        /// whose IsEditable changes.
        /// </summary>
        private static IFilterExpression GetFilterExpression(int employeePaymentEventId, bool isEditable)
        {
            return new AndConjunctionExpression(
                        new FieldPredicateExpression(BusinessEventFields.RecordId, employeePaymentEventId),
                        new FieldPredicateExpression(BusinessEventFields.IsEditable, !isEditable)
            );
        }

        /// <summary>
        /// Keeps only the last operation per event id. Two operations on the same id with opposite
        /// isEditable values collapse to the later one, as running both in order would leave it.
        /// </summary>
        public static IEnumerable<IDatabaseCommandOperation> CoalesceOperations(IEnumerable<EmployeePaymentEventIsEditableUpdateDatabaseOperation> source)
        {
            // group by unique key employeePaymentEventId
            return source
                .GroupBy(c => new { c.EmployeePaymentEventId })
                .Select(g => g.Last());
        }
    }
}
