/*
 * Updates the super portal event info rows whose SuperBatchId equals a batch payment's id. It
 * writes the payment status message into Status and the status code into StatusCode. The batch
 * payment is kept on the operation after being used for the filter and set values.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.Huxley.API.MSuper;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class SuperPortalEventInfoUpdateDatabaseOperation : UpdateBatchOperation<SuperPortalEventInfoEntity>
    {
        public ISuperBatchPayment BatchPayment { get; private set; }

        public SuperPortalEventInfoUpdateDatabaseOperation(ISuperBatchPayment batchPayment)
            :
                base(() => GetFilterExpression(batchPayment.BatchPaymentId),
                     new UpdateSetValueExpression(SuperPortalEventInfoFields.Status, batchPayment.BatchPaymentStatus.DefaultMessage),
                     new UpdateSetValueExpression(SuperPortalEventInfoFields.StatusCode, batchPayment.BatchPaymentStatus.Code))
        {
            BatchPayment = batchPayment;
        }

        private static IFilterExpression GetFilterExpression(string superBatchId)
        {
            return new FieldPredicateExpression(SuperPortalEventInfoFields.SuperBatchId, superBatchId);
        }
    }
}
