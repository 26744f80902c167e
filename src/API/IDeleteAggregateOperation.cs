namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API
{
    /// <summary>
    /// Deletes one aggregate, given by its root entity.
    /// </summary>
    public interface IDeleteAggregateOperation : IAggregateOperation
    {
    }
}
