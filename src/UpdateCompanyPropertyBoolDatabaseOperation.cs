/*
 * Updates a named company property of type Bool by passing the name, the type and a set expression
 * for the ValueBool column to the company property update base class.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class UpdateCompanyPropertyBoolDatabaseOperation : UpdateCompanyPropertyDatabaseOperation
    {
        public UpdateCompanyPropertyBoolDatabaseOperation(string name, bool value)
            : base(name, PropertyType.Bool, new UpdateSetValueExpression(CompanyPropertyFields.ValueBool, value))
        {
        }
    }
}
