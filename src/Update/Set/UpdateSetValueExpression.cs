/*
 * Defines set expressions that either assign a fixed value to a field or raise the field to at
 * least a given value.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set
{
    internal class UpdateSetValueExpression : IUpdateSetExpression
    {
        public UpdateSetValueExpression(IEntityFieldCore field,
                                         object value)
        {
            this.Field = field;
            this.Value = value;
        }

        #region IUpdateSetExpression Members

        public object Value { get; private set; }

        public IEntityFieldCore Field { get; private set; }

        public IExpression GetAssignmentExpression()
        {
            // The value is sent as the single argument of a {0} template. No null check is made
            // here, so a null Value is passed through as that argument.
            return new DbFunctionCall("{0}", Value);
        }

        #endregion
    }

    internal class UpdateSetMaxValueExpression : IUpdateSetExpression
    {
        public UpdateSetMaxValueExpression(IEntityFieldCore field,
            object value)
        {
            this.Field = field;
            this.Value = value;
        }

        #region IUpdateSetExpression Members

        public object Value { get; private set; }

        public IEntityFieldCore Field { get; private set; }

        public IExpression GetAssignmentExpression()
        {
            // A null Value yields no expression.
            if (Value == null)
            {
                return null;
            }

            // Yields the larger of the column and Value, with NULL treated as Value. A column of
            // 10 with Value 7 gives 10, and a column of 3 gives 7. NULL makes COALESCE give 7,
            // which is not greater than 7, so the result is 7.
            return new DbFunctionCall(@"CASE WHEN {0} > {2} THEN {1} ELSE {2} END",
                new DbFunctionCall("COALESCE", Field, Value),
                Field, Value);
        }

        #endregion
    }
}
