/*
 * Base for updates to CompanyProperty rows selected by name; subclasses provide the set
 * expressions.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public abstract class UpdateCompanyPropertyDatabaseOperation : UpdateBatchOperation<CompanyPropertyEntity>
    {
        protected UpdateCompanyPropertyDatabaseOperation(string name, PropertyType type, params IUpdateSetExpression[] updateSets) :
            base(() => GetFilterExpression(name), updateSets)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; set; }

        public PropertyType Type { get; set; }

        /// <summary>
        /// Only Name is filtered on. Type is stored on the operation but plays no part in which
        /// rows are updated.
        /// </summary>
        private static IFilterExpression GetFilterExpression(string name)
        {
            return new FieldPredicateExpression(CompanyPropertyFields.Name, name);
        }
    }
}
