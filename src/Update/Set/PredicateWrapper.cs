using System.Collections.Generic;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set
{
    /// <summary>
    /// Carries a predicate as an expression, so that it can be an argument of a function call.
    /// </summary>
    internal class PredicateWrapper : IExpression
    {
        public PredicateWrapper(IPredicate predicate)
        {
            this.Predicate = predicate;
        }

        public IPredicate Predicate { get; private set; }

        public string ToQueryText(List<object> parameters)
        {
            return this.Predicate.ToQueryText(parameters);
        }
    }
}
