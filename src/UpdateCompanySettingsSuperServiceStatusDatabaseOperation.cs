/*
 * Sets the SuperServiceStatus column of the CompanySetting row whose RecordId matches the given id
 * to the supplied integer status.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class UpdateCompanySettingsSuperServiceStatusDatabaseOperation : UpdateBatchOperation<CompanySettingEntity>
    {
        /// <summary>
        /// The filter is built from the captured id only when the base class's UpdateFilter is
        /// invoked. The status is stored separately for reading and is not consulted again by the
        /// update.
        /// </summary>
        public UpdateCompanySettingsSuperServiceStatusDatabaseOperation(int companySettingsId, int liveSuperServiceAvailabilityStatus) :
            base(() => GetFilterExpression(companySettingsId), new UpdateSetValueExpression(CompanySettingFields.SuperServiceStatus, liveSuperServiceAvailabilityStatus))
        {
            this.LiveSuperServiceAvailabilityStatus = liveSuperServiceAvailabilityStatus;
        }

        public int LiveSuperServiceAvailabilityStatus { get; private set; }

        private static IFilterExpression GetFilterExpression(int companySettingsId)
        {
            return new FieldPredicateExpression(CompanySettingFields.RecordId, companySettingsId);
        }
    }
}
