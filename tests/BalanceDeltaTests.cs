using System;
using System.Linq;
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
            var merged = AccountBalanceUpdateCurrentBalanceDatabaseOperation.CoalesceOperations(new[]
            {
                new AccountBalanceUpdateCurrentBalanceDatabaseOperation(5m, 1),
                new AccountBalanceUpdateCurrentBalanceDatabaseOperation(5m, 2),
                new AccountBalanceUpdateCurrentBalanceDatabaseOperation(-2m, 1),
                new AccountBalanceUpdateCurrentBalanceDatabaseOperation(1m, 3),
                new AccountBalanceUpdateCurrentBalanceDatabaseOperation(-1m, 3)
            }).ToList();

            Assert.Equal(
                new[]
                {
                    "(COALESCE(CurrentBalance, @p1) + @p2) | 0, 3 WHERE AccountId IN (@p1) | 1",
                    "(COALESCE(CurrentBalance, @p1) + @p2) | 0, 5 WHERE AccountId IN (@p1) | 2"
                },
                merged.Select(operation => Rendered.Set(operation, AccountBalanceFields.CurrentBalance) + " WHERE " + Rendered.Filter(operation.UpdateFilter())).OrderBy(statement => statement));
            Assert.All(merged, operation => Assert.IsType<DateTime>(operation.GetUpdatedEntity().Fields["LastModifiedDate"].CurrentValue));
        }
    }
}
