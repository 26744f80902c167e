/*
 * Clears ReversalBusinessEventId on BusinessEvent rows of one type that point to any of the given
 * business event ids. The single set expression writes null, and the ids are also kept on
 * BusinessEventIds.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class RemoveReversalReferenceForBusinessEventDatabaseOperation : UpdateBatchOperation<BusinessEventEntity>
    {
        public RemoveReversalReferenceForBusinessEventDatabaseOperation(BusinessEventOfType type, int[] businessEventIds) : base
            (
                () => GetFilterExpression(type, businessEventIds),
                new IUpdateSetExpression[] { new UpdateSetValueExpression(BusinessEventFields.ReversalBusinessEventId, null) }
            )
        {
            BusinessEventIds = businessEventIds;
        }

        internal int[] BusinessEventIds { get; set; }

        /// <summary>
        /// Both predicates must hold: the row's type, and a ReversalBusinessEventId compared with
        /// the whole id array.
        /// </summary>
        private static IFilterExpression GetFilterExpression(BusinessEventOfType type, int[] businessEventIds)
        {
            return new AndConjunctionExpression
            (
                new FieldPredicateExpression(BusinessEventFields.Type, (int)type),
                new FieldPredicateExpression(BusinessEventFields.ReversalBusinessEventId, businessEventIds)
            );
        }
    }
}
