/*
 * Sets IsPaySuperFund to true on every SuperannuationFund row where it is currently false, with no
 * other filter.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class UpdateSuperannuationFundIsPaySuperFundDatabaseOperation : UpdateBatchOperation<SuperannuationFundEntity>
    {
        public UpdateSuperannuationFundIsPaySuperFundDatabaseOperation() :
            base(GetFilterExpression,
                   new UpdateSetValueExpression(SuperannuationFundFields.IsPaySuperFund, true))
        {

        }

        private static IFilterExpression GetFilterExpression()
        {
            return new FieldPredicateExpression(SuperannuationFundFields.IsPaySuperFund, false);
        }
    }
}
