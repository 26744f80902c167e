/*
 * Sets the Cleared flag to the given value on every JournalLine row whose RecordId is among the
 * given ids.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class UpdateJournalLineClearedDatabaseOperation : UpdateBatchOperation<JournalLineEntity>
    {
        public UpdateJournalLineClearedDatabaseOperation(bool status, params int[] journalLineIds) :

            base(() => GetFilterExpression(journalLineIds),
                   new UpdateSetValueExpression(JournalLineFields.Cleared, status))
        {
            // JournalLineIds refers to the same array the filter closure reads. Changing its
            // elements before the filter is built therefore changes the rows matched.
            this.JournalLineIds = journalLineIds;
        }

        internal int[] JournalLineIds { get; set; }

        private static IFilterExpression GetFilterExpression(params int[] journalLineIds)
        {
            return new FieldPredicateExpression(JournalLineFields.RecordId, journalLineIds);
        }
    }
}
