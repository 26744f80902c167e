namespace VALNEVIK.Huxley.API.Operations
{
    /// <summary>
    /// A command for the database, handed to whatever runs it.
    /// </summary>
    public interface IDatabaseCommandOperation
    {
    }

    /// <summary>
    /// A command that edits an aggregate.
    /// </summary>
    public interface IEditAggregateOperation : IDatabaseCommandOperation
    {
    }
}
