// Stand-in for the ORM runtime (SD.LLBLGen.Pro), which no package registry serves. Written from the
// calls this project makes: predicates render their SQL text, with every value as a parameter.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace SD.LLBLGen.Pro.ORMSupportClasses
{
    /// <summary>
    /// A filter condition.
    /// </summary>
    public interface IPredicate
    {
        /// <summary>
        /// The SQL text. Each value is added to parameters and named @p1, @p2 … by its place there.
        /// </summary>
        string ToQueryText(List<object> parameters);
    }

    /// <summary>
    /// Predicates joined by AND and OR.
    /// </summary>
    public interface IPredicateExpression : IPredicate
    {
        IPredicateExpression AddWithAnd(IPredicate predicate);

        IPredicateExpression AddWithOr(IPredicate predicate);
    }

    /// <summary>
    /// Renders its members in order, the operator of the first left out. An empty expression is no
    /// condition and is skipped as a member; a member expression of several members is
    /// parenthesised.
    /// </summary>
    public class PredicateExpression : IPredicateExpression
    {
        private readonly List<KeyValuePair<string, IPredicate>> _members = new List<KeyValuePair<string, IPredicate>>();

        public PredicateExpression()
        {
        }

        public PredicateExpression(IPredicate predicate)
        {
            AddWithAnd(predicate);
        }

        public IPredicateExpression AddWithAnd(IPredicate predicate)
        {
            _members.Add(new KeyValuePair<string, IPredicate>("AND", predicate));
            return this;
        }

        public IPredicateExpression AddWithOr(IPredicate predicate)
        {
            _members.Add(new KeyValuePair<string, IPredicate>("OR", predicate));
            return this;
        }

        public string ToQueryText(List<object> parameters)
        {
            string text = "";
            foreach (var member in _members)
            {
                string memberText = member.Value.ToQueryText(parameters);
                if (memberText.Length == 0)
                {
                    continue;
                }

                if (member.Value is PredicateExpression nested && nested._members.Count > 1)
                {
                    memberText = "(" + memberText + ")";
                }

                text = text.Length == 0 ? memberText : text + " " + member.Key + " " + memberText;
            }

            return text;
        }
    }

    public enum ComparisonOperator
    {
        Equal,
        NotEqual,
        GreaterThan,
        GreaterEqual,
        LesserThan,
        LessEqual
    }

    /// <summary>
    /// Compares a field with a value.
    /// </summary>
    public class FieldCompareValuePredicate : IPredicate
    {
        // In the order of ComparisonOperator.
        private static readonly string[] Operators = { "=", "<>", ">", ">=", "<", "<=" };

        private readonly IEntityFieldCore _field;
        private readonly ComparisonOperator _comparisonOperator;
        private readonly object _value;

        /// <summary>
        /// The persistence info is not used by this stand-in.
        /// </summary>
        public FieldCompareValuePredicate(IEntityFieldCore field, object persistenceInfo, ComparisonOperator comparisonOperator, object value)
        {
            _field = field;
            _comparisonOperator = comparisonOperator;
            _value = value;
        }

        public string ToQueryText(List<object> parameters)
        {
            return QueryText.Of(_field, parameters) + " " + Operators[(int)_comparisonOperator] + " " + QueryText.Of(_value, parameters);
        }
    }

    /// <summary>
    /// Field IN (values): a collection gives its elements, anything else (a string too) one value.
    /// </summary>
    internal class FieldCompareRangePredicate : IPredicate
    {
        private readonly IEntityFieldCore _field;
        private readonly object[] _values;

        internal FieldCompareRangePredicate(IEntityFieldCore field, object value)
        {
            _field = field;
            _values = value is IEnumerable values && !(value is string) ? values.Cast<object>().ToArray() : new[] { value };
        }

        public string ToQueryText(List<object> parameters)
        {
            return QueryText.Of(_field, parameters) + " IN (" + string.Join(", ", _values.Select(value => QueryText.Of(value, parameters))) + ")";
        }
    }

    /// <summary>
    /// The filter of a query.
    /// </summary>
    public interface IRelationPredicateBucket
    {
        IPredicateExpression PredicateExpression { get; }
    }

    public class RelationPredicateBucket : IRelationPredicateBucket
    {
        /// <summary>
        /// A predicate expression is taken as the filter itself; another predicate is wrapped in
        /// one.
        /// </summary>
        public RelationPredicateBucket(IPredicate filter)
        {
            PredicateExpression = filter as IPredicateExpression ?? new PredicateExpression(filter);
        }

        public IPredicateExpression PredicateExpression { get; private set; }
    }
}
