using System;
using Xunit;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Tests
{
    /// <summary>
    /// Commands that write values, and the filters they write them under.
    /// </summary>
    public class ValueUpdateTests
    {
        [Fact]
        public void MarkingNonEditableTakesEventsFromFromDateToTheEndOfToDatesDay()
        {
            var operation = new BusinessEventMarkedNonEditableEventDatabaseOperation(new DateTime(2026, 1, 1), new DateTime(2026, 1, 31, 15, 30, 0));
            var unbounded = new BusinessEventMarkedNonEditableEventDatabaseOperation(new DateTime(2026, 1, 1), DateTime.MaxValue);

            Assert.Equal(
                "DateOccurred >= @p1 AND DateOccurred < @p2 AND (IsEditable IN (@p3) OR IsDeletable IN (@p4)) | 2026-01-01T00:00:00.0000000, 2026-02-01T00:00:00.0000000, True, True",
                Rendered.Filter(operation.UpdateFilter()));
            Assert.Equal(
                "DateOccurred >= @p1 AND DateOccurred < @p2 AND (IsEditable IN (@p3) OR IsDeletable IN (@p4)) | 2026-01-01T00:00:00.0000000, 9999-12-31T23:59:59.9999999, True, True",
                Rendered.Filter(unbounded.UpdateFilter()));
        }
    }
}
