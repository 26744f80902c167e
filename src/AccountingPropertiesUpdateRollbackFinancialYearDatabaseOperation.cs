/*
 * Builds a batch update that writes a new current fiscal year, last fiscal month and rollover
 * reversal date onto accounting property rows. The three values go to the base class as set
 * expressions and are also kept in properties. The filter is handed over as a delegate, so it is
 * built only when the base invokes it.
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
  public class AccountingPropertiesUpdateRollbackFinancialYearDatabaseOperation : UpdateBatchOperation<AccountingPropertyEntity>
  {
    internal int CurrentFiscalYear { get; private set; }
    internal int LastFiscalMonth { get; private set; }
    internal DateTime RolloverReversalDate { get; private set; }

    public AccountingPropertiesUpdateRollbackFinancialYearDatabaseOperation(int currentFiscalYear, int lastFiscalMonth, DateTime rolloverReversalDate) 
      : base(() => GetFilterExpression(),
          new UpdateSetValueExpression(AccountingPropertyFields.CurrentFiscalYear, currentFiscalYear),
          new UpdateSetValueExpression(AccountingPropertyFields.LastFiscalMonth, lastFiscalMonth),
          new UpdateSetValueExpression(AccountingPropertyFields.RolloverReversalDate, rolloverReversalDate))
    {
      CurrentFiscalYear = currentFiscalYear;
      LastFiscalMonth = lastFiscalMonth;
      RolloverReversalDate = rolloverReversalDate;
    }

    private static IFilterExpression GetFilterExpression()
    {
      // The AND conjunction is created with no member predicates, so this method adds no row
      // condition of its own.
      var keyFilter =  new AndConjunctionExpression();
      return keyFilter;
    }
  }
}
