/*
 * Tests that the delta update operations render COALESCE-plus-delta SET expressions and IN
 * filters, and that CoalesceOperations sums pending deltas per key. The merge drops a key whose
 * sums are all zero and batches keys whose sums are equal into one operation. The expected strings
 * put the SQL text before the bar and its parameter values after it. Set and filter text are
 * rendered separately, so each starts again at @p1.
 */
using System;
using System.Linq;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using Xunit;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Tests
{
    /// <summary>
    /// Commands that add deltas to balances, and the merges of pending deltas.
    /// </summary>
    public class BalanceDeltaTests
    {
        [Fact]
        public void AccountBalanceDeltasMergeIntoOneUpdatePerNetDelta()
        {
            // Account 1 nets 5 - 2 = 3, account 2 keeps 5, account 6 keeps 4, and account 3 nets 1
            // - 1 = 0, so no statement is expected for it.
            var merged = AccountBalanceUpdateCurrentBalanceDatabaseOperation.CoalesceOperations(new[]
            {
                new AccountBalanceUpdateCurrentBalanceDatabaseOperation(5m, 1),
                new AccountBalanceUpdateCurrentBalanceDatabaseOperation(5m, 2),
                new AccountBalanceUpdateCurrentBalanceDatabaseOperation(-2m, 1),
                new AccountBalanceUpdateCurrentBalanceDatabaseOperation(1m, 3),
                new AccountBalanceUpdateCurrentBalanceDatabaseOperation(-1m, 3),
                new AccountBalanceUpdateCurrentBalanceDatabaseOperation(4m, 6, 6)
            }).ToList();

            // Sorting the statements keeps the check independent of the order the merge returns
            // them in; COALESCE with @p1 = 0 lets a null balance count as zero before the delta is
            // added.
            Assert.Equal(
                new[]
                {
                    "(COALESCE(CurrentBalance, @p1) + @p2) | 0, 3 WHERE AccountId IN (@p1) | 1",
                    "(COALESCE(CurrentBalance, @p1) + @p2) | 0, 4 WHERE AccountId IN (@p1) | 6",
                    "(COALESCE(CurrentBalance, @p1) + @p2) | 0, 5 WHERE AccountId IN (@p1) | 2"
                },
                merged.Select(operation => Rendered.Set(operation, AccountBalanceFields.CurrentBalance) + " WHERE " + Rendered.Filter(operation.UpdateFilter())).OrderBy(statement => statement));
            // Every merged operation must also stamp LastModifiedDate with a DateTime.
            Assert.All(merged, operation => Assert.IsType<DateTime>(operation.GetUpdatedEntity().Fields["LastModifiedDate"].CurrentValue));

            // The IN filter matches a listed id's row once, so a repeated id adds its delta once.
            var foreign = AccountBalanceUpdateCurrentBalanceForeignDatabaseOperation.CoalesceOperations(new[] { new AccountBalanceUpdateCurrentBalanceForeignDatabaseOperation(2m, 6, 6) }).Single();
            Assert.Equal("(COALESCE(CurrentBalanceForeign, @p1) + @p2) | 0, 2", Rendered.Set(foreign, AccountBalanceFields.CurrentBalanceForeign));
        }

        [Fact]
        public void AccountRegisterDeltasGoToEachKeyAndANullUnitCountDeltaSetsNothing()
        {
            // The arguments are a delta of 5, a 13-period delta of 1 and no unit-count delta,
            // applied to two register keys.
            var operation = new AccountRegisterUpdateBalanceDatabaseOperation(5m, 1m, null, RegisterKey(10, 2026, 3), RegisterKey(11, 2026, 4));

            // Each key becomes an AND of three IN predicates, parenthesised because it has several
            // members, and the keys are joined by OR. Parameters run across both keys in order.
            Assert.Equal(
                "(AccountId IN (@p1) AND Year IN (@p2) AND Month IN (@p3)) OR (AccountId IN (@p4) AND Year IN (@p5) AND Month IN (@p6)) | 10, 2026, 3, 11, 2026, 4",
                Rendered.Filter(operation.UpdateFilter()));
            Assert.Equal("(COALESCE(Activity, @p1) + @p2) | 0, 5", Rendered.Set(operation, AccountRegisterFields.Activity));
            Assert.Equal("(COALESCE(Activity13Period, @p1) + @p2) | 0, 1", Rendered.Set(operation, AccountRegisterFields.Activity13Period));
            // A null delta yields no SET expression for its field, so the unit count is left
            // untouched.
            Assert.Null(Rendered.Set(operation, AccountRegisterFields.UnitCount));
        }

        [Fact]
        public void AccountRegisterMergeKeepsAKeyWithOnlyAUnitCountSumAndBatchesKeysWithEqualSums()
        {
            var keys = new[] { RegisterKey(10, 2026, 3), RegisterKey(11, 2026, 3), RegisterKey(12, 2026, 3) };

            // All three keys get 5 and 1, then keys[0] gets -5 and -1 plus a unit count of 2. Key
            // 10 ends at 0, 0, 2 and survives on its unit count alone. Keys 11 and 12 share the
            // sums 5, 1, null and are merged into one operation.
            var merged = AccountRegisterUpdateBalanceDatabaseOperation.CoalesceOperations(new[]
            {
                new AccountRegisterUpdateBalanceDatabaseOperation(5m, 1m, null, keys),
                new AccountRegisterUpdateBalanceDatabaseOperation(-5m, -1m, 2m, keys[0])
            }).ToList();

            Assert.Equal(
                new[] { "0 0 2: 10/2026/3", "5 1 : 11/2026/3, 12/2026/3" },
                merged.Select(operation => operation.Delta + " " + operation.Delta13Period + " " + operation.DeltaUnitCount + ": "
                    + string.Join(", ", operation.Keys.Select(key => key.AccountId + "/" + key.Year + "/" + key.Month))).OrderBy(text => text));
            // keys.Contains finds none of the merged operations' keys in the input array.
            Assert.DoesNotContain(merged.SelectMany(operation => operation.Keys), keys.Contains);
        }

        [Fact]
        public void ForeignBalanceDeltasMergePerAccountAndCurrencyAndDropOnlyWhenBothSumsAreZero()
        {
            // The first decimal goes to CurrentBalanceForeign and the second to
            // CurrentBalanceLocal, for account 1 and currency 7.
            var operation = new AccountBalanceForeignUpdateCurrentBalanceForeignDatabaseOperation(5m, 50m, 1, 7);
            Assert.Equal("AccountId IN (@p1) AND ForeignCurrencyId IN (@p2) | 1, 7", Rendered.Filter(operation.UpdateFilter()));

            // For 1/7 the sums are 5 - 2 = 3 and 50 - 20 = 30. For 1/8 they are 0 and 1, so the
            // pair is kept and still adds 0 to the foreign balance. Pair 2/7 sums to 0 and 0 and
            // is dropped.
            var merged = AccountBalanceForeignUpdateCurrentBalanceForeignDatabaseOperation.CoalesceOperations(new[]
            {
                operation,
                new AccountBalanceForeignUpdateCurrentBalanceForeignDatabaseOperation(-2m, -20m, 1, 7),
                new AccountBalanceForeignUpdateCurrentBalanceForeignDatabaseOperation(5m, 0m, 1, 8),
                new AccountBalanceForeignUpdateCurrentBalanceForeignDatabaseOperation(-5m, 1m, 1, 8),
                new AccountBalanceForeignUpdateCurrentBalanceForeignDatabaseOperation(1m, 1m, 2, 7),
                new AccountBalanceForeignUpdateCurrentBalanceForeignDatabaseOperation(-1m, -1m, 2, 7)
            });

            Assert.Equal(
                new[]
                {
                    "1/7: (COALESCE(CurrentBalanceForeign, @p1) + @p2) | 0, 3; (COALESCE(CurrentBalanceLocal, @p1) + @p2) | 0, 30",
                    "1/8: (COALESCE(CurrentBalanceForeign, @p1) + @p2) | 0, 0; (COALESCE(CurrentBalanceLocal, @p1) + @p2) | 0, 1"
                },
                merged.Select(merge => merge.AccountId + "/" + merge.ForeignCurrencyId + ": "
                    + Rendered.Set(merge, AccountBalanceForeignFields.CurrentBalanceForeign) + "; "
                    + Rendered.Set(merge, AccountBalanceForeignFields.CurrentBalanceLocal)).OrderBy(text => text));
        }

        [Fact]
        public void InventoriedItemCountGoesToQuantityAndAmountToValueAndMergeDropsItemsWhoseSumsAreBothZero()
        {
            // From the expected text, the first decimal goes to CurrentValueOnHandForPurchases and
            // the second to QuantityOnHandForPurchases. Item 7 sums to 6 and 1, like item 9, so
            // the two share one operation. Item 8 sums to 0 and 0 and is dropped. Item 11 sums to
            // 0 and 1 and is kept.
            var merged = InventoriedItemUpdateUnitCountAndUnitAmountDatabaseOperation.CoalesceOperations(new[]
            {
                new InventoriedItemUpdateUnitCountAndUnitAmountDatabaseOperation(10m, 2m, ItemKey(7)),
                new InventoriedItemUpdateUnitCountAndUnitAmountDatabaseOperation(-4m, -1m, ItemKey(7)),
                new InventoriedItemUpdateUnitCountAndUnitAmountDatabaseOperation(6m, 1m, ItemKey(9)),
                new InventoriedItemUpdateUnitCountAndUnitAmountDatabaseOperation(5m, 0m, ItemKey(8)),
                new InventoriedItemUpdateUnitCountAndUnitAmountDatabaseOperation(-5m, 0m, ItemKey(8)),
                new InventoriedItemUpdateUnitCountAndUnitAmountDatabaseOperation(3m, 1m, ItemKey(11)),
                new InventoriedItemUpdateUnitCountAndUnitAmountDatabaseOperation(-3m, 0m, ItemKey(11))
            }).Cast<InventoriedItemUpdateUnitCountAndUnitAmountDatabaseOperation>().ToList();

            Assert.Equal(
                new[] { "(COALESCE(QuantityOnHandForPurchases, @p1) + @p2) | 0, 1; (COALESCE(CurrentValueOnHandForPurchases, @p1) + @p2) | 0, 0 WHERE ItemId IN (@p1) | 11",
                        "(COALESCE(QuantityOnHandForPurchases, @p1) + @p2) | 0, 1; (COALESCE(CurrentValueOnHandForPurchases, @p1) + @p2) | 0, 6 WHERE ItemId IN (@p1) OR ItemId IN (@p2) | 7, 9" },
                merged.Select(operation => Rendered.Set(operation, InventoriedItemFields.QuantityOnHandForPurchases) + "; "
                    + Rendered.Set(operation, InventoriedItemFields.CurrentValueOnHandForPurchases) + " WHERE " + Rendered.Filter(operation.UpdateFilter())).OrderBy(text => text));
        }

        [Fact]
        public void PayrollCategoryRegisterNeedsRegisterIdsAndMergesPerFullKey()
        {
            // A key whose register id is null gives no filter: UpdateFilter throws
            // NotSupportedException.
            var withoutRegisterId = new EmployeePayrollCategoryRegisterUpdateActivityDatabaseOperation(1m, PayrollCategoryRegisterKey(null, 2026));
            Assert.Throws<NotSupportedException>(() => withoutRegisterId.UpdateFilter());

            // The two 2026 deltas for register 1 net 5 - 2 = 3. The 2025 delta stays separate
            // because the year is part of the key.
            var merged = EmployeePayrollCategoryRegisterUpdateActivityDatabaseOperation.CoalesceOperations(new[]
            {
                new EmployeePayrollCategoryRegisterUpdateActivityDatabaseOperation(5m, PayrollCategoryRegisterKey(1, 2026)),
                new EmployeePayrollCategoryRegisterUpdateActivityDatabaseOperation(-2m, PayrollCategoryRegisterKey(1, 2026)),
                new EmployeePayrollCategoryRegisterUpdateActivityDatabaseOperation(4m, PayrollCategoryRegisterKey(1, 2025))
            });

            // Distinct collapses repeated id/year pairs, so each operation's key shows once.
            Assert.Equal(
                new[] { "3: 1/2026", "4: 1/2025" },
                merged.Select(operation => operation.Delta + ": "
                    + string.Join(", ", operation.Keys.Select(key => key.EmployeePayrollCategoryRegistersId + "/" + key.Year).Distinct())).OrderBy(text => text));
        }

        /// <summary>
        /// Builds a key through ARLiveDynamicType and sets its account, year and month.
        /// </summary>
        private static IAccountRegisterKey RegisterKey(int accountId, int year, int month)
        {
            var key = ARLiveDynamicType<IAccountRegisterKey>.NewInstance();
            key.AccountId = accountId;
            key.Year = year;
            key.Month = month;
            return key;
        }

        private static IInventoriedItemKey ItemKey(int itemId)
        {
            var key = ARLiveDynamicType<IInventoriedItemKey>.NewInstance();
            key.ItemId = itemId;
            return key;
        }

        /// <summary>
        /// Month is fixed at 3, so these keys differ only by register id and year.
        /// </summary>
        private static IEmployeePayrollCategoryRegisterKey PayrollCategoryRegisterKey(int? registerId, int year)
        {
            var key = ARLiveDynamicType<IEmployeePayrollCategoryRegisterKey>.NewInstance();
            key.EmployeePayrollCategoryRegistersId = registerId;
            key.Month = 3;
            key.Year = year;
            return key;
        }
    }
}
