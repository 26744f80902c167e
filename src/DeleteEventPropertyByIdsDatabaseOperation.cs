/*
 * Deletes event properties by their own RecordId instead of by business event. The filter is built
 * by a lambda handed to the base delete operation.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class DeleteEventPropertyByIdsDatabaseOperation : DeleteEntityOperationByFilter<EventPropertyEntity>
    {
        /// <summary>
        /// Unlike the business-event variant, the ids are not kept on a property, and only the
        /// captured filter lambda holds them.
        /// </summary>
        public DeleteEventPropertyByIdsDatabaseOperation(params int[] ids)
            : base(() => GetFilterExpression(ids))
        {
        }

        private static IFilterExpression GetFilterExpression(params int[] ids)
        {
            return new AndConjunctionExpression(new FieldPredicateExpression(EventPropertyFields.RecordId, ids));
        }
    }
}
