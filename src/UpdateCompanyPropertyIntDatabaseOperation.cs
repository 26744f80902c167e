/*
 * Updates a named company property of type Int by passing the name, the type and a set expression
 * for the ValueInt column to the company property update base class.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class UpdateCompanyPropertyIntDatabaseOperation : UpdateCompanyPropertyDatabaseOperation
    {
        public UpdateCompanyPropertyIntDatabaseOperation(string name, int value)
            : base(name, PropertyType.Int, new UpdateSetValueExpression(CompanyPropertyFields.ValueInt, value))
        {
        }
    }
}
