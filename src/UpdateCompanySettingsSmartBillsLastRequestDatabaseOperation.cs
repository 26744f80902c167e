/*
 * Writes a new SmartBillsLastRequest value to the CompanySetting row whose RecordId matches the
 * given id.
 */
using System;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class UpdateCompanySettingsSmartBillsLastRequestDatabaseOperation : UpdateBatchOperation<CompanySettingEntity>
    {
        /// <summary>
        /// The value is nullable and goes to UpdateSetValueExpression, which does no null check. A
        /// null value is therefore passed on as the assignment argument rather than skipping the
        /// column.
        /// </summary>
        public UpdateCompanySettingsSmartBillsLastRequestDatabaseOperation(int companySettingsId, DateTime? smartBillsLastRequest) :
            base(() => GetFilterExpression(companySettingsId),
                   new UpdateSetValueExpression(CompanySettingFields.SmartBillsLastRequest, smartBillsLastRequest))
        {
            SmartBillsLastRequest = smartBillsLastRequest;
        }

        public DateTime? SmartBillsLastRequest { get; private set; }

        private static IFilterExpression GetFilterExpression(int companySettingsId)
        {
            return new FieldPredicateExpression(CompanySettingFields.RecordId, companySettingsId);
        }
    }
}
