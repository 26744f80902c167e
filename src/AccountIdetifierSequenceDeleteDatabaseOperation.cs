/*
 * Deletes IdentifierSequence rows by their own RecordId. The ids are kept on RecordId and captured
 * by the lambda the base calls to build an AND filter with one predicate over the array.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class AccountIdetifierSequenceDeleteDatabaseOperation : DeleteEntityOperationByFilter<IdentifierSequenceEntity>
    {
        /// <summary>
        /// With no arguments, params produces an empty array rather than null.
        /// </summary>
        public AccountIdetifierSequenceDeleteDatabaseOperation(params int[] id) : base(() => GetFilterExpression(id))
        {
            RecordId = id;
        }

        public int[] RecordId { get; private set; }

        private static IFilterExpression GetFilterExpression(params int[] id)
        {
            return new AndConjunctionExpression
            (
                new FieldPredicateExpression(IdentifierSequenceFields.RecordId, id)
            );
        }
    }
}
