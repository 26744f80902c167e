/*
 * Pairs an entity with the LLBLGen relation that ties it to another entity.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API
{
	public interface IDependentDatabaseOperation
	{
		IEntityRelation Relation { get; }

		IEntity2 Entity { get; }
	}
}
