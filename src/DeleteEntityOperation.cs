/*
 * Carries one or more entities of one type as a database command operation for deleting them. The
 * params array is stored as it is, not copied. The explicit interface property returns that same
 * sequence typed as IEntity2, which covariance allows because TEntity is a reference type.
 */
using System.Collections.Generic;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.Huxley.API.Operations;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
  public class DeleteEntityOperation<TEntity> : DatabaseCommandOperation, IDeleteEntityOperation<TEntity>
    where TEntity : class, IEntity2
  {
    public IEnumerable<TEntity> Entity { get; private set; }

    IEnumerable<IEntity2> IDeleteEntityOperation.Entity
    {
      get { return Entity; }
    }

    public DeleteEntityOperation(params TEntity[] entity)
    {
      Entity = entity;
    }
  }
}
