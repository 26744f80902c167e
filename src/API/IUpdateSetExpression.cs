/*
 * Names a field and the expression assigned to it in an update.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API
{
    public interface IUpdateSetExpression
    {
        IEntityFieldCore Field { get; }

        IExpression GetAssignmentExpression();
    }
}
