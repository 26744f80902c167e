/*
 * Deletes business event lines whose ParentBusinessEventId matches the given ids, so all lines of
 * those parent events go in one filtered delete. The filter is built by a lambda passed to the
 * base.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class DeleteBusinessEventLineByBusinessEventIdsDatabaseOperation : DeleteEntityOperationByFilter<BusinessEventLineEntity>
    {
        public DeleteBusinessEventLineByBusinessEventIdsDatabaseOperation(params int[] ids)
            : base(() => GetFilterExpression(ids))
        {
            // The ids are parent event ids, not line ids, and this property shares the array with
            // the filter.
            BusinessEventIds = ids;
        }

        public int[] BusinessEventIds { get; private set; }

        private static IFilterExpression GetFilterExpression(params int[] ids)
        {
            return new AndConjunctionExpression(new FieldPredicateExpression(BusinessEventLineFields.ParentBusinessEventId, ids));
        }
    }
}
