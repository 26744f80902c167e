/*
 * Wraps a single entity to be saved, together with two lists of dependent operations that callers
 * fill in after construction. The explicit interface property exposes the same entity as IEntity2
 * for code that works through IAggregateOperation.
 */
using System.Collections.Generic;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class SaveEntityOperation<TEntity> : DatabaseCommandOperation, ISaveEntityOperation<TEntity>
        where TEntity : class, IEntity2
    {
        public SaveEntityOperation(TEntity entity)
        {
            // Both lists start empty rather than null, so callers can add dependent operations
            // directly.
            DependentDatabaseOperations = new List<IDependentDatabaseOperation>();
            DependentDatabaseOperationsWithoutForeignKey = new List<IDependentDatabaseOperationWithoutForeignKey>();                    
            Entity = entity;
        }

        public TEntity Entity { get; private set; }

        IEntity2 IAggregateOperation.Entity => Entity;

        public List<IDependentDatabaseOperation> DependentDatabaseOperations { get; protected set; }

        public List<IDependentDatabaseOperationWithoutForeignKey> DependentDatabaseOperationsWithoutForeignKey { get; protected set; }
    }
}
