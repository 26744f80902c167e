/*
 * Saves an existing inventory pool row from an entity built here, carrying the id, closed flag,
 * the counter if given, and the quantity argument, which DeltaQuantity also keeps.
 */
using System.Linq;

using SD.LLBLGen.Pro.ORMSupportClasses;

using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class UpdateInventoryPoolDatabaseOperation : SaveEntityOperation<InventoryPoolEntity>
    {
        public decimal DeltaQuantity { get; set; }

        public UpdateInventoryPoolDatabaseOperation(int id, byte[] changeCtr, decimal deltaQuantity, bool isClosed)
            : base(CreateEntity(id, changeCtr, deltaQuantity, isClosed))
        {
            DeltaQuantity = deltaQuantity;
        }

        private static InventoryPoolEntity CreateEntity(int id, byte[] changeCtr, decimal quantity, bool isClosed)
        {
            InventoryPoolEntity entity = new InventoryPoolEntity();

            if (changeCtr != null)
            {
                // Writes copies of the given counter as both the field's current and database
                // value; with a null counter the field is left untouched.
                entity.Fields[InventoryPoolFields.ChangeCtr.Name].ForcedCurrentValueWrite(changeCtr.ToArray(), changeCtr.ToArray());
            }

            // With IsNew set to false, the save updates the row with this RecordId instead of
            // inserting a new one.
            entity.IsNew = false;
            entity.RecordId = id;
            entity.Quantity = (double)quantity;
            entity.IsClosed = isClosed;

            return entity;
        }
    }
}
