// Stand-in for the ORM runtime (SD.LLBLGen.Pro), which no package registry serves. Written from the
// calls this project makes: the query-building helpers it uses.
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace SD.LLBLGen.Pro.QuerySpec
{
    public static class Functions
    {
        /// <summary>
        /// A field that stands for COALESCE(field, value).
        /// </summary>
        public static EntityField2 Coalesce(IEntityFieldCore field, object value)
        {
            return new EntityField2("COALESCE", new DbFunctionCall("COALESCE", field, value));
        }
    }

    public static class FieldExtensions
    {
        /// <summary>
        /// Field IN (value), where the value is one value or a collection of them.
        /// </summary>
        public static IPredicate In(this IEntityFieldCore field, object value)
        {
            return new FieldCompareRangePredicate(field, value);
        }
    }
}
