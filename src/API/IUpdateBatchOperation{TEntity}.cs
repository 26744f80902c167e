/*
 * Typed batch update whose updated entity is a TEntity, which must be a class entity with a
 * parameterless constructor.
 */
using VALNEVIK.Huxley.API.Operations;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API
{
    public interface IUpdateBatchOperation<out TEntity> : IUpdateBatchOperation
        where TEntity : class, IEntity2, new()
    {
        new TEntity GetUpdatedEntity();
    }
}
