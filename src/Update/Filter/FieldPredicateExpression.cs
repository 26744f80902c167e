/*
 * Filters rows whose field is in the given value or values, using the QuerySpec In extension on
 * the field.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using SD.LLBLGen.Pro.ORMSupportClasses;
using SD.LLBLGen.Pro.QuerySpec;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter
{
    public class FieldPredicateExpression : IFilterExpression
    {
        public FieldPredicateExpression(IEntityFieldCore field, object value)
        {
            this.Value = value;
            this.Field = field;
        }

        /// <summary>
        /// Callers in this document pass single values (a record id, a name, false) as well as
        /// collections of ids.
        /// </summary>
        public object Value { get; private set; }

        public IEntityFieldCore Field { get; private set; }

        public IPredicateExpression GetPredicate()
        {
            PredicateExpression predicate = new PredicateExpression(this.Field.In(this.Value));
            return predicate;
        }
    }
}
