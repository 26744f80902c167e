/*
 * Deletes pay run document rows by record id through the filter-based delete base class. Each
 * operation holds one id, and CoalesceOperations collapses a set of such deletes into one
 * operation per distinct id.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class PayRunDocumentDeleteEntityOperationByFilter :
        DeleteEntityOperationByFilter<PayRunDocumentEntity>
    {
        /// <summary>
        /// The filter is supplied as a lambda capturing id, and RecordId keeps the id so that
        /// coalescing can read it back.
        /// </summary>
        public PayRunDocumentDeleteEntityOperationByFilter(int id) : base(() => GetFilterExpression(id))
        {
            RecordId = id;
        }

        public int RecordId { get; private set; }

        private static IFilterExpression GetFilterExpression(int id)
        {
            // An AND wrapper around a single predicate, matching rows whose RecordId equals id.
            return new AndConjunctionExpression(
                new FieldPredicateExpression(PayRunDocumentFields.RecordId, id));
        }

        public static IEnumerable<PayRunDocumentDeleteEntityOperationByFilter> CoalesceOperations(
            IEnumerable<PayRunDocumentDeleteEntityOperationByFilter> payRunDocumentDeleteEntityOperations)
        {
            // Duplicate ids are removed: deletes for 4, 4 and 7 become two operations, one for 4
            // and one for 7, so no row is targeted twice.
            return from c in payRunDocumentDeleteEntityOperations.Select(c => c.RecordId).Distinct()
                   select new PayRunDocumentDeleteEntityOperationByFilter(c);
        }
    }
}
