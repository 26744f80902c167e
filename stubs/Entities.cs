// Stand-in for the ORM runtime (SD.LLBLGen.Pro), which no package registry serves. Written from the
// calls this project makes: entities keep their field values and expressions in memory; nothing is
// saved and no connection is opened.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace SD.LLBLGen.Pro.ORMSupportClasses
{
    /// <summary>
    /// An entity: its field set, and whether it is still to be inserted.
    /// </summary>
    public interface IEntity2
    {
        EntityFields2 Fields { get; }

        bool IsNew { get; set; }
    }

    /// <summary>
    /// Base of the generated entities. The fields are made from the names given, in their order; a
    /// new entity is new until told otherwise.
    /// </summary>
    public abstract class EntityBase2 : IEntity2
    {
        protected EntityBase2(params string[] fieldNames)
        {
            Fields = new EntityFields2(fieldNames);
            IsNew = true;
        }

        public EntityFields2 Fields { get; private set; }

        public bool IsNew { get; set; }
    }

    /// <summary>
    /// The fields of one entity, by their index and by their name.
    /// </summary>
    public class EntityFields2 : IEnumerable<EntityField2>
    {
        private readonly List<EntityField2> _fields;

        internal EntityFields2(string[] fieldNames)
        {
            _fields = fieldNames.Select((name, index) => new EntityField2(name, index)).ToList();
        }

        public EntityField2 this[int index] => _fields[index];

        public EntityField2 this[string name] => _fields.First(field => field.Name == name);

        public IEnumerator<EntityField2> GetEnumerator() => _fields.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// A field as a place in its entity's field set.
    /// </summary>
    public interface IEntityFieldCore
    {
        int FieldIndex { get; }
    }

    /// <summary>
    /// A field of an entity: its value, the value it had in the database, and the expression an
    /// update is to assign to it. A field made with an expression stands for that expression.
    /// </summary>
    public class EntityField2 : IEntityFieldCore
    {
        private object _currentValue;

        internal EntityField2(string name, int fieldIndex)
        {
            Name = name;
            FieldIndex = fieldIndex;
        }

        public EntityField2(string name, IExpression expressionToApply)
        {
            Name = name;
            ExpressionToApply = expressionToApply;
        }

        public string Name { get; private set; }

        public int FieldIndex { get; private set; }

        public IExpression ExpressionToApply { get; private set; }

        public bool IsChanged { get; private set; }

        public object DbValue { get; private set; }

        /// <summary>
        /// Setting the value marks the field as changed.
        /// </summary>
        public object CurrentValue
        {
            get { return _currentValue; }
            set
            {
                _currentValue = value;
                IsChanged = true;
            }
        }

        public void SetExpression(IExpression expression)
        {
            ExpressionToApply = expression;
        }

        /// <summary>
        /// Writes the value and the database value without marking the field as changed.
        /// </summary>
        public void ForcedCurrentValueWrite(object value, object dbValue)
        {
            _currentValue = value;
            DbValue = dbValue;
        }

        public static IExpression operator +(EntityField2 field, object value)
        {
            return new Expression(field, "+", value);
        }
    }

    /// <summary>
    /// A relation between two entities.
    /// </summary>
    public interface IEntityRelation
    {
    }
}
