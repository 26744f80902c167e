/*
 * Marks the business events that occurred in a date range as neither editable nor deletable, in
 * one batch update. The filter takes events from fromDate through the whole day of toDate. It also
 * requires that an event is still editable or deletable, so rows that are already locked are not
 * updated again.
 */
using System;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
  public class BusinessEventMarkedNonEditableEventDatabaseOperation : UpdateBatchOperation<BusinessEventEntity>
  {
    public DateTime FromDate
    {
      get;
      private set;
    }

    public DateTime ToDate
    {
      get;
      private set;
    }

    public BusinessEventMarkedNonEditableEventDatabaseOperation(DateTime fromDate, DateTime toDate)
      : base(() => GetFilterExpression(fromDate, toDate),
        new UpdateSetValueExpression(BusinessEventFields.IsEditable, false),
        new UpdateSetValueExpression(BusinessEventFields.IsDeletable, false))
    {
      FromDate = fromDate;
      ToDate = toDate;
    }

    private static IFilterExpression GetFilterExpression(DateTime fromDate, DateTime toDate)
    {
      // MaxValue is left unchanged because Date.AddDays(1) on it would throw, and it already
      // reaches past every date. Example: a toDate at 15:30 on some day becomes midnight of the
      // next day, and the LesserThan bound below then covers the whole of that day.
      if(toDate < DateTime.MaxValue)
      {
        // include all data until the end of the day of toDate
        toDate = toDate.Date.AddDays(1);
      }

      var filterExpression = new AndConjunctionExpression(
        // filter expression on date of occurred
        new FieldCompareValuePredicateExpression(BusinessEventFields.DateOccurred, ComparisonOperator.GreaterEqual, fromDate),
        new FieldCompareValuePredicateExpression(BusinessEventFields.DateOccurred, ComparisonOperator.LesserThan, toDate),

        // filter expression on editability/deletion
        new OrConjunctionExpression(
          new FieldPredicateExpression(BusinessEventFields.IsEditable, true),
          new FieldPredicateExpression(BusinessEventFields.IsDeletable, true)
        )
      );

      return filterExpression;
    }
  }
}
