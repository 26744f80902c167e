/*
 * Pairs an entity with a parent field and a child field that link it, in place of a relation
 * object.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API
{
	public interface IDependentDatabaseOperationWithoutForeignKey
	{
		IEntity2 Entity { get; }

		EntityField2 ParentField { get; }

		EntityField2 ChildField { get; }
	}
}
