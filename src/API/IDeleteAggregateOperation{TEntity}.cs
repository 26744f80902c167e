/*
 * Typed form of the aggregate delete operation, exposing its root entity as TEntity.
 */
namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API
{
    public interface IDeleteAggregateOperation<out TEntity> : IDeleteAggregateOperation
    {
        TEntity Entity { get; }
    }
}
