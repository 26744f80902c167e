/*
 * xUnit tests for update commands, checking both the filter that picks rows and the SQL each
 * command assigns to a field. Rendered.Set returns null where the command assigns nothing to a
 * field, which is how a skipped column is told apart from one set to NULL. The cases cover running
 * totals and maxima on card history, schedule dates that are optional, an editable flag and its
 * merge, a date-range filter, empty strings, an empty filter and a command that has no filter.
 */
using System;
using System.Linq;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.SmartBills;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using Xunit;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Tests
{
    /// <summary>
    /// Commands that write values, and the filters they write them under.
    /// </summary>
    public class ValueUpdateTests
    {
        [Fact]
        public void CardHistoryAddsDeltasKeepsTheLargerValuesAndSkipsANullDate()
        {
            var key = ARLiveDynamicType<ICardBalanceAndHistoryKey>.NewInstance();
            key.CardId = 5;
            var operation = new CardBalanceAndHistoryUpdateDatabaseOperation(10m, 7m, new DateTime(2026, 3, 1), null, 1, 30, key);

            Assert.Equal("CardId IN (@p1) | 5", Rendered.Filter(operation.UpdateFilter()));
            // COALESCE with 0 lets a row whose balance is NULL start from zero, so NULL plus the
            // delta 10 gives 10.
            Assert.Equal("(COALESCE(CurrentBalance, @p1) + @p2) | 0, 10", Rendered.Set(operation, CardBalanceAndHistoryFields.CurrentBalance));
            Assert.Equal("(COALESCE(HistoryTotalDaysToPay, @p1) + @p2) | 0, 30", Rendered.Set(operation, CardBalanceAndHistoryFields.HistoryTotalDaysToPay));
            // A stored date later than the new one is kept, and anything else takes the new date.
            // A NULL stored date is coalesced to the new date itself, so the comparison is false
            // and the new date is written.
            Assert.Equal(
                "CASE WHEN COALESCE(HistoryLastTransaction, @p1) > @p2 THEN HistoryLastTransaction ELSE @p2 END | 2026-03-01T00:00:00.0000000, 2026-03-01T00:00:00.0000000",
                Rendered.Set(operation, CardBalanceAndHistoryFields.HistoryLastTransaction));
            // The comparison is against CurrentBalance + 10, which is the balance after this
            // update adds its delta. With a balance of 50 and a highest of 55, 60 > 55 fails and
            // the highest becomes 60. A NULL highest is coalesced to that same sum and so takes
            // it.
            Assert.Equal(
                "CASE WHEN COALESCE(HistoryHighestBalance, (CurrentBalance + @p1)) > (CurrentBalance + @p2) THEN HistoryHighestBalance ELSE (CurrentBalance + @p2) END | 10, 10",
                Rendered.Set(operation, CardBalanceAndHistoryFields.HistoryHighestBalance));
            // The null argument leaves HistoryLastPayment unassigned instead of writing NULL.
            Assert.Null(Rendered.Set(operation, CardBalanceAndHistoryFields.HistoryLastPayment));
        }

        [Fact]
        public void ScheduleSetsOnlyTheSuppliedDatesAndCountButLastDueAlways()
        {
            var operation = new ScheduleUpdateDatabaseOperation(3, new DateTime(2026, 4, 1), null, null, 4);

            Assert.Equal("RecordId IN (@p1) | 3", Rendered.Filter(operation.UpdateFilter()));
            // The supplied NextDue date is written as a single parameter.
            Assert.Equal("@p1 | 2026-04-01T00:00:00.0000000", Rendered.Set(operation, ScheduleFields.NextDue));
            // NextDue2 was not supplied, so it is left untouched.
            Assert.Null(Rendered.Set(operation, ScheduleFields.NextDue2));
            Assert.Equal("@p1 | 4", Rendered.Set(operation, ScheduleFields.RemainingTimes));
            // LastDue is written even with no value and is set to NULL.
            Assert.Equal("@p1 | NULL", Rendered.Set(operation, ScheduleFields.LastDue));
        }

        [Fact]
        public void EditableFlagIsSetWhereItDiffersAndMergeKeepsTheLastOperationPerEvent()
        {
            var first = new EmployeePaymentEventIsEditableUpdateDatabaseOperation(true, 12);
            var other = new EmployeePaymentEventIsEditableUpdateDatabaseOperation(false, 13);

            // The filter adds IsEditable IN (False) for a value of true, so only rows whose flag
            // differs are updated.
            Assert.Equal("RecordId IN (@p1) AND IsEditable IN (@p2) | 12, False", Rendered.Filter(first.UpdateFilter()));
            Assert.Equal("@p1 | True", Rendered.Set(first, BusinessEventFields.IsEditable));
            // IsDeletable is set to the same value as IsEditable.
            Assert.Equal("@p1 | True", Rendered.Set(first, BusinessEventFields.IsDeletable));

            var last = new EmployeePaymentEventIsEditableUpdateDatabaseOperation(false, 12);
            // First and last share event 12, so only last, the later one, survives, and event 13
            // keeps its own operation, giving 2 in all.
            var merged = EmployeePaymentEventIsEditableUpdateDatabaseOperation.CoalesceOperations(new[] { first, last, other }).ToList();
            Assert.Equal(2, merged.Count);
            Assert.Contains(last, merged);
            Assert.Contains(other, merged);
        }

        [Fact]
        public void MarkingNonEditableTakesEventsFromFromDateToTheEndOfToDatesDay()
        {
            // The to-date carries a time of 15:30, but the upper bound becomes midnight starting
            // the next day and is exclusive, so every event on the to-date's day is included.
            var operation = new BusinessEventMarkedNonEditableEventDatabaseOperation(new DateTime(2026, 1, 1), new DateTime(2026, 1, 31, 15, 30, 0));
            var unbounded = new BusinessEventMarkedNonEditableEventDatabaseOperation(new DateTime(2026, 1, 1), DateTime.MaxValue);

            Assert.Equal(
                "DateOccurred >= @p1 AND DateOccurred < @p2 AND (IsEditable IN (@p3) OR IsDeletable IN (@p4)) | 2026-01-01T00:00:00.0000000, 2026-02-01T00:00:00.0000000, True, True",
                Rendered.Filter(operation.UpdateFilter()));
            // With DateTime.MaxValue no next day exists, so the bound stays MaxValue itself.
            Assert.Equal(
                "DateOccurred >= @p1 AND DateOccurred < @p2 AND (IsEditable IN (@p3) OR IsDeletable IN (@p4)) | 2026-01-01T00:00:00.0000000, 9999-12-31T23:59:59.9999999, True, True",
                Rendered.Filter(unbounded.UpdateFilter()));
        }

        [Fact]
        public void AnEmptyAbnOrTaxIdSetsNothingForThatColumn()
        {
            // The empty ABN string assigns nothing to its column, while the tax id still gets its
            // parameter.
            var operation = new SupplierBuyingDetailUpdateAbnDatabaseOperation(1, "", "TX-1");

            Assert.Null(Rendered.Set(operation, SupplierBuyingDetailFields.Abnnumber));
            Assert.Equal("@p1 | TX-1", Rendered.Set(operation, SupplierBuyingDetailFields.TaxIdNumber));
        }

        [Fact]
        public void AnEmptyAndFilterIsNoCondition()
        {
            // The filter is an AND with no predicates, which renders as empty text joined to an
            // empty parameter list.
            var operation = new AccountingPropertiesUpdateStartOfFinancialYearDatabaseOperation(2026, 6, new DateTime(2026, 7, 1), null);

            // No condition and no parameters: every row.
            Assert.Equal(" | ", Rendered.Filter(operation.UpdateFilter()));
        }

        [Fact]
        public void PayrollDetailLineCategoryUpdateHasNoFilter()
        {
            // This command has no row filter, so asking for one throws NotSupportedException.
            var operation = new EmployeePayrollDetailLineUpdatePayrollCategoryDatabaseOperation();

            Assert.Throws<NotSupportedException>(() => operation.UpdateFilter());
        }
    }
}
