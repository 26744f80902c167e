namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API
{
    /// <summary>
    /// Typed form that names the entity type whose rows are deleted.
    /// </summary>
    public interface IDeleteEntityOperationByFilter<out TEntity> : IDeleteEntityOperationByFilter
    {
    }
}
