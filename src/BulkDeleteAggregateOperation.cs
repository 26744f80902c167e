/*
 * Wraps a set of already loaded entities as a delete operation. It has no filter and only exposes
 * the entities through IDeleteEntityOperation.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using SD.LLBLGen.Pro.ORMSupportClasses;
using System.Collections.Generic;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class BulkDeleteAggregateOperation<TEntity> : DatabaseCommandOperation, IDeleteEntityOperation<TEntity> where TEntity : class, IEntity2
    {
        public BulkDeleteAggregateOperation(IEnumerable<TEntity> entity)
        {
            Entity = entity;
        }

        public IEnumerable<TEntity> Entity { get; private set; }

        /// <summary>
        /// Explicit interface member that returns the same sequence as IEnumerable&lt;IEntity2&gt;.
        /// Covariance allows this because TEntity is a class implementing IEntity2.
        /// </summary>
        IEnumerable<IEntity2> IDeleteEntityOperation.Entity => Entity;
    }
}
