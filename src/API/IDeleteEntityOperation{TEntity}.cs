/*
 * Typed form of the entity delete operation; its Entity hides the base IEntity2 sequence with a
 * sequence of TEntity.
 */
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Operations;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API
{
    public interface IDeleteEntityOperation<out TEntity> : IDeleteEntityOperation
    {
        new IEnumerable<TEntity> Entity { get; }
    }
}
