/*
 * Writes the current fiscal year, last fiscal month, last rollover date and rollover reversal date
 * to AccountingProperty rows in one batch update. The same four values are kept on internal
 * read-only properties. The filter carries no field conditions, so no row is singled out by key.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using System;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class AccountingPropertiesUpdateStartOfFinancialYearDatabaseOperation : UpdateBatchOperation<AccountingPropertyEntity>
    {
        public AccountingPropertiesUpdateStartOfFinancialYearDatabaseOperation(
            int currentFiscalYear,
            int lastFiscalMonth,
            DateTime lastRolloverDate,
            DateTime? rolloverReversalDate)
            : base
            (
            GetFilterExpression,
            new IUpdateSetExpression[]
            {
                new UpdateSetValueExpression(AccountingPropertyFields.CurrentFiscalYear, currentFiscalYear),
                new UpdateSetValueExpression(AccountingPropertyFields.LastFiscalMonth, lastFiscalMonth),
                new UpdateSetValueExpression(AccountingPropertyFields.LastRolloverDate, lastRolloverDate),
                new UpdateSetValueExpression(AccountingPropertyFields.RolloverReversalDate, rolloverReversalDate),
            }
            )
        {
            CurrentFiscalYear = currentFiscalYear;
            LastFiscalMonth = lastFiscalMonth;
            LastRolloverDate = lastRolloverDate;
            // A null rolloverReversalDate is stored as null here, and the same null is the set
            // value above.
            RolloverReversalDate = rolloverReversalDate;
        }

        internal int CurrentFiscalYear { get; private set; }

        internal int LastFiscalMonth { get; private set; }

        internal DateTime LastRolloverDate { get; private set; }

        internal DateTime? RolloverReversalDate { get; private set; }

        /// <summary>
        /// An AND conjunction with no predicates, that is, no field conditions at all.
        /// </summary>
        private static IFilterExpression GetFilterExpression()
        {
            return new AndConjunctionExpression();
        }
    }
}
