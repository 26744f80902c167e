/*
 * Deletes bank feed record suggestion dismissal rows tied to the given business events by matching
 * their BusinessEventId column against the ids. The base operation builds the filter from a
 * lambda.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class DeleteBankFeedRecordSuggestionDismissalByBusinessEventIdsDatabaseOperation : DeleteEntityOperationByFilter<BankFeedRecordSuggestionDismissalEntity>
    {
        public DeleteBankFeedRecordSuggestionDismissalByBusinessEventIdsDatabaseOperation(params int[] businessEventIds)
            : base(() => GetFilterExpression(businessEventIds))
        {
            // BusinessEventIds exposes the array the filter captures, so callers can read which
            // events the deletion targets. Editing its elements changes any filter built
            // afterwards.
            BusinessEventIds = businessEventIds;
        }

        public int[] BusinessEventIds { get; private set; }

        private static IFilterExpression GetFilterExpression(params int[] businessEventIds)
        {
            return new AndConjunctionExpression(new FieldPredicateExpression(BankFeedRecordSuggestionDismissalFields.BusinessEventId, businessEventIds));
        }
    }
}
