/*
 * Adds a signed amount to the paid-to-employee amount of the activity slips with the given record
 * ids, as one batch update. The id filter and the add-delta expression go to the base, and the ids
 * and delta are also kept in properties.
 */
using System.Collections.Generic;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
  public class ActivitySlipUpdatePaidToEmployeeAmountDatabaseOperation : UpdateBatchOperation<ActivitySlipEntity>
  {
    internal IEnumerable<int> EntityIds
    {
      get;
      set;
    }

    internal decimal Delta
    {
      get;
      set;
    }

    public ActivitySlipUpdatePaidToEmployeeAmountDatabaseOperation(decimal delta, params int[] entityIds)
      : base(() => GetFilterExpression(entityIds),
      new AddDeltaExpression(ActivitySlipFields.PaidToEmployeeAmount, delta))
    {
      // The ids are copied into a new list, so later changes to the caller's array do not show in
      // EntityIds. The filter lambda still captures the array itself.
      EntityIds = new List<int>(entityIds);
      Delta = delta;
    }

    private static IFilterExpression GetFilterExpression(IEnumerable<int> entityIds)
    {
      // The whole id collection goes into a single predicate on RecordId rather than one predicate
      // per id.
      IFilterExpression keyFilter = new FieldPredicateExpression(ActivitySlipFields.RecordId, entityIds);

      return keyFilter;
    }
  }
}
