/*
 * Typed form of the save operation, exposing the saved entity as TEntity.
 */
using VALNEVIK.Huxley.API.Operations;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API
{
	public interface ISaveEntityOperation<out TEntity> : ISaveEntityOperation
	{
		TEntity Entity { get; }
	}
}
