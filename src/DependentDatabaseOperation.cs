using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    /// <summary>
    /// This class allows the automatic updating of entities that are dependent on the files from the db operation, 
    /// eg, the RecordId of the InventoriedItemCostPriceHistory on a new Item is not available until after the database operation completes
    /// </summary>
    public class DependentDatabaseOperation : IDependentDatabaseOperation
    {
        /// <summary>
        /// Pairs the relation with the entity whose fields are to be filled from the saved entity,
        /// such as a generated RecordId, once the operation has run.
        /// </summary>
        public DependentDatabaseOperation(IEntityRelation relation, IEntity2 entity)
        {
            Relation = relation;
            Entity = entity;
        }

        public IEntityRelation Relation { get; private set; }
        public IEntity2 Entity { get; private set; }
    }
}
