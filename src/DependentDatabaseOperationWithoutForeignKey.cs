/*
 * Holds an entity together with a parent field and a child field that link it to another record
 * without a foreign key. All three are set once in the constructor and can only be read
 * afterwards.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class DependentDatabaseOperationWithoutForeignKey : IDependentDatabaseOperationWithoutForeignKey
    {
        public DependentDatabaseOperationWithoutForeignKey(IEntity2 entity, EntityField2 parentField, EntityField2 childField)
        {
            Entity = entity;
            ParentField = parentField;
            ChildField = childField;
        }

        public EntityField2 ParentField { get; private set; }

        public EntityField2 ChildField { get; private set; }

        public IEntity2 Entity { get; private set; }
    }
}
