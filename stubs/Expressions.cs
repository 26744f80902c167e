// Stand-in for the ORM runtime (SD.LLBLGen.Pro), which no package registry serves. Written from the
// calls this project makes: expressions render their SQL text, with every value as a parameter.
using System.Collections.Generic;
using System.Linq;

namespace SD.LLBLGen.Pro.ORMSupportClasses
{
    /// <summary>
    /// An SQL expression.
    /// </summary>
    public interface IExpression
    {
        /// <summary>
        /// The SQL text. Each value is added to parameters and named @p1, @p2 … by its place there.
        /// </summary>
        string ToQueryText(List<object> parameters);
    }

    /// <summary>
    /// A function call: a pattern with {0}, {1} … placeholders, or a bare function name applied to
    /// the arguments. An argument may be a value, a field or another expression.
    /// </summary>
    public class DbFunctionCall : IExpression
    {
        private readonly string _functionName;
        private readonly object[] _arguments;

        public DbFunctionCall(string functionName, params object[] arguments)
        {
            _functionName = functionName;
            _arguments = arguments;
        }

        public string ToQueryText(List<object> parameters)
        {
            string[] arguments = _arguments.Select(argument => QueryText.Of(argument, parameters)).ToArray();

            return _functionName.Contains("{")
                ? string.Format(_functionName, arguments)
                : _functionName + "(" + string.Join(", ", arguments) + ")";
        }
    }

    /// <summary>
    /// Two operands joined by an arithmetic operator, such as a field plus a value.
    /// </summary>
    internal class Expression : IExpression
    {
        private readonly object _left;
        private readonly string _operator;
        private readonly object _right;

        internal Expression(object left, string @operator, object right)
        {
            _left = left;
            _operator = @operator;
            _right = right;
        }

        public string ToQueryText(List<object> parameters)
        {
            return "(" + QueryText.Of(_left, parameters) + " " + _operator + " " + QueryText.Of(_right, parameters) + ")";
        }
    }

    internal static class QueryText
    {
        /// <summary>
        /// An expression renders its text, a field its expression or else its name, and any other
        /// operand becomes the next parameter.
        /// </summary>
        internal static string Of(object operand, List<object> parameters)
        {
            switch (operand)
            {
                case EntityField2 field:
                    return field.ExpressionToApply == null ? field.Name : field.ExpressionToApply.ToQueryText(parameters);
                case IExpression expression:
                    return expression.ToQueryText(parameters);
                default:
                    parameters.Add(operand);
                    return "@p" + parameters.Count;
            }
        }
    }
}
