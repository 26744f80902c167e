/*
 * Wraps one entity as a database command operation for deleting that entity's aggregate. The typed
 * Entity property also serves the non-generic interface through an explicit implementation, so
 * callers that hold only the interface get the same entity.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.Huxley.API.Operations;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
  public class DeleteAggregateOperation<TEntity> : DatabaseCommandOperation, IDeleteAggregateOperation<TEntity>
    where TEntity : class, IEntity2
  {
    public TEntity Entity { get; private set; }

    SD.LLBLGen.Pro.ORMSupportClasses.IEntity2 IAggregateOperation.Entity
    {
      get { return Entity; }
    }

    public DeleteAggregateOperation(TEntity entity)
    {
      Entity = entity;
    }
  }
}
