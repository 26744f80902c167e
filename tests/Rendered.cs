using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Tests
{
    /// <summary>
    /// What the library's caller reads from a command, as "SQL text | parameter values".
    /// </summary>
    internal static class Rendered
    {
        public static string Filter(IRelationPredicateBucket filter)
        {
            return Text(filter.PredicateExpression.ToQueryText);
        }

        /// <summary>
        /// The expression the update assigns to the field, or null where it assigns none.
        /// </summary>
        public static string Set(IUpdateBatchOperation operation, IEntityFieldCore field)
        {
            IExpression expression = operation.GetUpdatedEntity().Fields[field.FieldIndex].ExpressionToApply;
            return expression == null ? null : Text(expression.ToQueryText);
        }

        private static string Text(Func<List<object>, string> render)
        {
            var parameters = new List<object>();
            string text = render(parameters);
            return text + " | " + string.Join(", ", parameters.Select(value => value == null ? "NULL" : value is DateTime date ? date.ToString("o") : string.Format(CultureInfo.InvariantCulture, "{0}", value)));
        }
    }
}
