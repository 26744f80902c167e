/*
 * Defines two set expressions for batch updates. One assigns a SQL CASE WHEN result chosen by a
 * predicate; the other adds a delta to a field's current value. Both produce the expression that
 * the update collection places on the target field.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using SD.LLBLGen.Pro.ORMSupportClasses;
using SD.LLBLGen.Pro.QuerySpec;
using System;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set
{
    internal class UpdateCaseWhenValueExpression : IUpdateSetExpression
    {
        public UpdateCaseWhenValueExpression(IEntityFieldCore field,
                                         IPredicate condition, object ifTrue, object ifFalse)
        {
            this.Field = field;
            this.Condition = condition;
            this.WhenTrue = ifTrue;
            this.WhenFalse = ifFalse;
        }

        #region IUpdateSetExpression Members

        public IEntityFieldCore Field { get; private set; }

        public IPredicate Condition { get; private set; }

        public object WhenTrue { get; private set; }

        public object WhenFalse { get; private set; }

        public IExpression GetAssignmentExpression()
        {
            // Placeholders {0}, {1} and {2} take the condition, the true value and the false value
            // in that order, each first made usable as a function-call parameter.
            return new DbFunctionCall(@"CASE WHEN {0} THEN {1} ELSE {2} END",
                                      CreateUsableDbFunctionCallParameterValue(this.Condition),
                                      CreateUsableDbFunctionCallParameterValue(this.WhenTrue),
                                      CreateUsableDbFunctionCallParameterValue(this.WhenFalse));
        }

        #endregion

        /// <summary>
        /// Null passes through as null. An enum becomes its underlying integral value, so an
        /// int-backed member with value 2 becomes the int 2. A predicate is wrapped in
        /// PredicateWrapper, and anything else is returned unchanged.
        /// </summary>
        private static object CreateUsableDbFunctionCallParameterValue(object toConvert)
        {
            if (toConvert == null)
            {
                return null;
            }
            else
            {
                if (toConvert.GetType().IsEnum)
                {
                    return Convert.ChangeType(toConvert, Enum.GetUnderlyingType(toConvert.GetType()));
                }
                else if (toConvert is IPredicate)
                {
                    return new PredicateWrapper((IPredicate)toConvert);
                }
            }

            return toConvert;
        }
    }

    internal class AddDeltaExpression : IUpdateSetExpression
    {
        public AddDeltaExpression(IEntityFieldCore field,
                                         object delta)
        {
            this.Delta = delta;
            this.Field = field;
        }

        #region IUpdateSetExpression Members

        public object Delta { get; private set; }

        public IEntityFieldCore Field { get; private set; }

        public IExpression GetAssignmentExpression()
        {
            // A null delta yields no expression rather than an arithmetic one.
            if (this.Delta == null)
            {
                return null;
            }

            // COALESCE treats a NULL column as zero, so a NULL balance plus 5 becomes 5, and a
            // balance of 10 with delta -3 becomes 7. The addition runs in the database against the
            // row's current value.
            return Functions.Coalesce(Field, decimal.Zero) + this.Delta;

        }

        #endregion
    }
}
