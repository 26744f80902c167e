/*
 * Turns category tracking on or off in company preference rows with one batch update. The filter
 * picks only rows whose flag is the opposite of the requested state, so rows already in that state
 * are not touched. For example, state true updates only the rows where TrackCategories is false.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
  public class ChangeCategoryTrackingStateDatabaseOperation : UpdateBatchOperation<CompanyPreferenceEntity>
  {
    internal bool State { get; set; }

    public ChangeCategoryTrackingStateDatabaseOperation(bool state) 
      : base(() => GetFilterExpression(state), new UpdateSetValueExpression(CompanyPreferenceFields.TrackCategories, state))
    {
      State = state;
    }

    private static IFilterExpression GetFilterExpression(bool state)
    {
      var filter = new FieldPredicateExpression(CompanyPreferenceFields.TrackCategories, !state);
      return filter;
    }
  }
}
