/*
 * Sets the SuperStatus column to a given integer on the CompanySetting row whose RecordId matches
 * the given id.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class UpdateCompanySettingsRegisteredForSuperDatabaseOperation : UpdateBatchOperation<CompanySettingEntity>
    {
        public UpdateCompanySettingsRegisteredForSuperDatabaseOperation(int companySettingsId, int status) : base(
            () => GetFilterExpression(companySettingsId),   
            new UpdateSetValueExpression(CompanySettingFields.SuperStatus, status))
        {
            // Kept on the operation so the status can be read later. The update itself uses the
            // value already passed to UpdateSetValueExpression.
            this.SuperStatus = status;
        }

        public int SuperStatus { get; private set; }

        private static IFilterExpression GetFilterExpression(int companySettingsId)
        {
            return new FieldPredicateExpression(CompanySettingFields.RecordId, companySettingsId);
        }
    }
}
