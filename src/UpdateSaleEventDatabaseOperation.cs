namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    /// <summary>
    /// Used for updating the AmountPaidUncleared and AmountPaidCleared parameters (previously AmountPaid) for a sale
    /// </summary>
    public class UpdateSaleEventDatabaseOperation : SaveEntityOperation<Huxley.Domain.LLBLGen.EntityClasses.BusinessEventEntity>
    {
        /// <summary>
        /// Saves the passed business event entity as given. Whichever fields the caller changed are
        /// what gets written.
        /// </summary>
        public UpdateSaleEventDatabaseOperation(Huxley.Domain.LLBLGen.EntityClasses.BusinessEventEntity entity)
            : base(entity)
        {
        }
    }
}
