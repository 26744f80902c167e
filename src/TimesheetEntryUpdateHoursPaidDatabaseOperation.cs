/*
 * Adds a delta to HoursPaid on each timesheet entry row whose RecordId is among the given ids. It
 * uses the batch update base class with a deferred filter and an add-delta set expression.
 */
using System.Collections.Generic;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class TimesheetEntryUpdateHoursPaidDatabaseOperation : UpdateBatchOperation<TimesheetEntryEntity>
    {
        public TimesheetEntryUpdateHoursPaidDatabaseOperation(decimal delta, params int[] entityIds)
            :
                base(() => GetFilterExpression(entityIds),
                     new AddDeltaExpression(TimesheetEntryFields.HoursPaid, delta))
        {
            // EntityIds is a copy of the array, and together with Delta it keeps the inputs
            // readable on the operation after the update is built.
            EntityIds = new List<int>(entityIds);
            Delta = delta;
        }

        internal IEnumerable<int> EntityIds { get; set; }

        internal decimal Delta { get; set; }

        private static IFilterExpression GetFilterExpression(IEnumerable<int> entityIds)
        {
            return new FieldPredicateExpression(TimesheetEntryFields.RecordId, entityIds);
        }
    }
}
