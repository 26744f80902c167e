/*
 * Deletes event properties whose BusinessEventId matches the given ids, removing every property of
 * those events in one filtered delete.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class DeleteEventPropertyByBusinessEventIdsDatabaseOperation : DeleteEntityOperationByFilter<EventPropertyEntity>
    {
        public DeleteEventPropertyByBusinessEventIdsDatabaseOperation(params int[] ids)
            : base(() => GetFilterExpression(ids))
        {
            BusinessEventIds = ids;
        }

        public int[] BusinessEventIds { get; private set; }

        private static IFilterExpression GetFilterExpression(params int[] ids)
        {
            // The single predicate is wrapped in an And conjunction, giving the base a conjunction
            // filter like the other delete operations.
            return new AndConjunctionExpression(new FieldPredicateExpression(EventPropertyFields.BusinessEventId, ids));
        }
    }
}
