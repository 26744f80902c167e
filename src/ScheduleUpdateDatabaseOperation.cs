/*
 * Updates the Schedule row whose RecordId equals id. GetSetExpression decides which fields are
 * written. The due dates and remaining count are written only when supplied, while LastDue is
 * written on every call.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using System;
using System.Collections.Generic;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class ScheduleUpdateDatabaseOperation : UpdateBatchOperation<ScheduleEntity>
    {
        public ScheduleUpdateDatabaseOperation(
            int id,
            DateTime? nextDue,
            DateTime? nextDue2,
            DateTime? lastDue,
            int? remainingTimes)
            : base
            (
            () => GetFilterExpression(id),
            GetSetExpression(nextDue, nextDue2, lastDue, remainingTimes)
            )
        {
        }

        /// <summary>
        /// Fields whose argument is null are left out rather than set to null. For example,
        /// (nextDue set, nextDue2 null, lastDue null, remainingTimes 2) yields NextDue,
        /// RemainingTimes and LastDue=null.
        /// </summary>
        private static IUpdateSetExpression[] GetSetExpression(DateTime? nextDue, DateTime? nextDue2, DateTime? lastDue, int? remainingTimes)
        {
            var list = new List<IUpdateSetExpression>();
           
            if (nextDue.HasValue)
            {
                list.Add(new UpdateSetValueExpression(ScheduleFields.NextDue, nextDue));
            }

            if (nextDue2.HasValue)
            {
                list.Add(new UpdateSetValueExpression(ScheduleFields.NextDue2, nextDue2));
            }

            if (remainingTimes.HasValue)
            {
                list.Add(new UpdateSetValueExpression(ScheduleFields.RemainingTimes, remainingTimes));
            }

            // Added unconditionally, so a null lastDue is written as null and the array always has
            // at least one entry.
            list.Add(new UpdateSetValueExpression(ScheduleFields.LastDue, lastDue));

            return list.ToArray();
        }

        private static IFilterExpression GetFilterExpression(int scheduleId)
        {
            return new FieldPredicateExpression(ScheduleFields.RecordId, scheduleId);
        }
    }
}
