/*
 * Deletes BusinessEvent rows by RecordId. The ids are kept on RecordIds and captured by the lambda
 * the base calls to build an AND filter whose one predicate receives the whole array.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;

using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class BusinessEventDeleteByRecordIdDatabaseOperation : DeleteEntityOperationByFilter<BusinessEventEntity>
    {
        /// <summary>
        /// With no arguments, params produces an empty array rather than null.
        /// </summary>
        public BusinessEventDeleteByRecordIdDatabaseOperation(params int[] ids) : base(() => GetFilterExpression(ids))
        {
            RecordIds = ids;
        }

        public int[] RecordIds { get; private set; }

        private static IFilterExpression GetFilterExpression(params int[] ids)
        {
            return new AndConjunctionExpression
            (
                new FieldPredicateExpression(BusinessEventFields.RecordId, ids)
            );
        }
    }
}
