/*
 * Wraps an InventoryPoolEntity in a SaveEntityOperation so it is saved as one database operation,
 * adding nothing else.
 */
namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class CreateInventoryPoolDatabaseOperation : SaveEntityOperation<VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses.InventoryPoolEntity>
    {
        public CreateInventoryPoolDatabaseOperation(Huxley.Domain.LLBLGen.EntityClasses.InventoryPoolEntity entity)
            : base(entity)
        {
        }
    }
}
