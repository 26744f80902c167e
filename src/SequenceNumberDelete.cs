/*
 * Deletes SequenceNumber rows by RecordId. The ids are kept on RecordId and captured by the lambda
 * the base calls to build an AND filter with one predicate that receives the whole array.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class SequenceNumberDeleteDatabaseOperation : DeleteEntityOperationByFilter<SequenceNumberEntity>
    {
        /// <summary>
        /// A call with no ids gives an empty array, not null.
        /// </summary>
        public SequenceNumberDeleteDatabaseOperation(params int[] id) : base(() => GetFilterExpression(id))
        {
            RecordId = id;
        }

        public int[] RecordId { get; private set; }

        private static IFilterExpression GetFilterExpression(params int[] id)
        {
            return new AndConjunctionExpression
            (
                new FieldPredicateExpression(SequenceNumberFields.RecordId, id)
            );
        }
    }
}
