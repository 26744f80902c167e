/*
 * Marks a database command operation that acts on a single LLBLGen entity, exposed as Entity.
 */
using VALNEVIK.Huxley.API.Operations;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API
{
	public interface IAggregateOperation : IDatabaseCommandOperation
	{
		IEntity2 Entity { get; }
	}
}
