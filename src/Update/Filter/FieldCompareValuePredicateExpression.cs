/*
 * Wraps a single comparison of a field against a value, using the chosen operator, as a filter
 * expression whose predicate can be combined with others.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter
{
    internal class FieldCompareValuePredicateExpression : IFilterExpression
    {
        public FieldCompareValuePredicateExpression(IEntityFieldCore field, 
            ComparisonOperator comparisonOperator, 
            object value)
        {
            this.Value = value;
            this.Field = field;
            this.ComparisonOperator = comparisonOperator;
        }

        public object Value { get; private set; }

        public IEntityFieldCore Field { get; private set; }

        /// <summary>
        /// Unlike Field and Value, this is publicly settable. The operator in force when
        /// GetPredicate runs is the one used.
        /// </summary>
        public ComparisonOperator ComparisonOperator { get; set; }

        public IPredicateExpression GetPredicate()
        {
            PredicateExpression predicate = new PredicateExpression(
                new FieldCompareValuePredicate(this.Field, null, ComparisonOperator, this.Value));

            return predicate;
        }
    }
}
