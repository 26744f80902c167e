/*
 * Combines filter expressions into a single LLBLGen predicate expression, joining every member's
 * predicate with AND or with OR.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter
{
    public class AndConjunctionExpression : IFilterExpression
    {
        public AndConjunctionExpression(IEnumerable<IFilterExpression> members)
        {
            this.Members = new List<IFilterExpression>(members);
        }

        public AndConjunctionExpression(params IFilterExpression[] members)
        {
            this.Members = new List<IFilterExpression>(members);
        }

        public List<IFilterExpression> Members { get; private set; }

        public IPredicateExpression GetPredicate()
        {
            // Starts from an empty PredicateExpression and appends each member's predicate in list
            // order with AND, so members A, B, C yield A AND B AND C. An empty Members list yields
            // the empty seed expression. Each member's GetPredicate runs anew on every call.
            return Members.Aggregate((IPredicateExpression)new PredicateExpression(),
                (_result, _current) => _result.AddWithAnd(_current.GetPredicate()));
        }
    }

    internal class OrConjunctionExpression : IFilterExpression
    {
        public OrConjunctionExpression(IEnumerable<IFilterExpression> members)
        {
            this.Members = new List<IFilterExpression>(members);
        }

        public OrConjunctionExpression(params IFilterExpression[] members)
        {
            this.Members = new List<IFilterExpression>(members);
        }

        public List<IFilterExpression> Members { get; private set; }

        public IPredicateExpression GetPredicate()
        {
            // Same fold as the AND form, but the members are joined with OR, so A, B, C yield A OR
            // B OR C.
            return Members.Aggregate((IPredicateExpression)new PredicateExpression(),
                (_result, _current) => _result.AddWithOr(_current.GetPredicate()));
        }
    }
}
