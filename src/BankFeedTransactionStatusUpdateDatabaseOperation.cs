/*
 * Sets Status to the given feed transaction status on every bank feed transaction whose RecordId
 * is among ids. It runs as one batch update built from a deferred filter and a single set
 * expression.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.Huxley.API.Services.BankFeeds;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class BankFeedTransactionStatusUpdateDatabaseOperation : UpdateBatchOperation<BankFeedTransactionEntity>
    {
        /// <summary>
        /// ids is a plain array parameter, not params, so callers must pass an array. Unlike the
        /// delete operations, the ids are not kept on a property.
        /// </summary>
        public BankFeedTransactionStatusUpdateDatabaseOperation(FeedTransactionStatus status, int[] ids)
            : base(() => GetFilterExpression(ids), new UpdateSetValueExpression(BankFeedTransactionFields.Status, status))
        {
        }

        private static IFilterExpression GetFilterExpression(int[] ids)
        {
            return new FieldPredicateExpression(BankFeedTransactionFields.RecordId, ids);
        }
    }
}
