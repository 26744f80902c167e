/*
 * Builds batched updates that add a pair of decimal deltas to JobCache rows matched by JobId, with
 * one class each for cost, expense and income. Each constructor hands its base class the keys, a
 * deferred filter that ORs one JobId equality per key, and two set expressions built with
 * AddDeltaExpression: one for the plain field and one for its 13Period counterpart.
 * CoalesceOperations takes a batch of operations of one kind and sums the deltas per JobId. It
 * drops jobs whose two sums are both zero, then merges jobs that share an identical pair of sums
 * into one operation. The three classes differ only in the fields they target.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.ARLive.Dynamic;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
    using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;


    /// <summary>
    /// Targets Cost and Cost13Period.
    /// </summary>
    public class JobCacheUpdateCostDatabaseOperation : UpdateBatchOnKeysOperation<JobCacheEntity, IJobCacheKey>
    {
        /// <summary>
        /// Read by CoalesceOperations; the set expressions are built from the constructor
        /// arguments, so changing Delta or Delta13Period later leaves the update itself unchanged.
        /// </summary>
        public decimal Delta { get; set; }
        public decimal Delta13Period { get; set; }
        public JobCacheUpdateCostDatabaseOperation(decimal delta, decimal delta13Period, params IJobCacheKey[] keys)
        : base(keys, () => GetFilterExpression(keys), new IUpdateSetExpression[] { new AddDeltaExpression(JobCacheFields.Cost, delta), new AddDeltaExpression(JobCacheFields.Cost13Period, delta13Period) })
        {
            // Kept only so the values can be read back when operations are merged.
            Delta = delta;
            Delta13Period = delta13Period;
        }

        /// <summary>
        /// Each key becomes a conjunction holding a single JobId predicate, and all of them are
        /// ORed, so keys 1 and 2 give (JobId = 1) OR (JobId = 2); the key's other members play no
        /// part.
        /// </summary>
        private static VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API.IFilterExpression GetFilterExpression(IEnumerable<IJobCacheKey> keys)
        {
            return new OrConjunctionExpression
            (
                keys.Select
                (
                    key => new AndConjunctionExpression
                    (
                        new FieldPredicateExpression(JobCacheFields.JobId, key.JobId)
                    )
                )
            );
        }

        public static IEnumerable<JobCacheUpdateCostDatabaseOperation> CoalesceOperations
        (
            IEnumerable<JobCacheUpdateCostDatabaseOperation> updateAccountRegisterOperations
        )
        {
            // Worked example: A(5, 0, jobs 1 and 2), B(-5, 0, job 1) and C(5, 0, job 3) give job
            // sums 1 → (0, 0), 2 → (5, 0) and 3 → (5, 0). Job 1 is dropped, and jobs 2 and 3 share
            // one operation (5, 0). The query is lazy, so the input is read, and new operations
            // are built, each time the result is enumerated. Rebuilt keys carry only JobId.
            return updateAccountRegisterOperations
            .SelectMany(_ => _.Keys.Select(key => new { delta = _.Delta, delta13Period = _.Delta13Period, key.JobId }))
            .GroupBy(operation => new { operation.JobId })
            .Select(g => new { Group = g, deltaSum = g.Sum(c => c.delta) })
            .Select(c => new { c, delta13PeriodSum = c.Group.Sum(g => g.delta13Period) })
            .Where(c => (c.c.deltaSum != 0) || (c.delta13PeriodSum != 0))
            .Select(c => new { c.c.Group.Key.JobId, deltaSum = c.c.deltaSum, delta13Period = c.delta13PeriodSum })
            .GroupBy(operation => new { operation.deltaSum, operation.delta13Period })
            .Select(g => new { g.Key.deltaSum, g.Key.delta13Period, keys = g.Select(c => { var key = ARLiveDynamicType<IJobCacheKey>.NewInstance(); key.JobId = c.JobId; return key; }) })
            .Select(c => new JobCacheUpdateCostDatabaseOperation(c.deltaSum, c.delta13Period, c.keys.ToArray()));
        }
    }


    /// <summary>
    /// Same pattern as the cost operation, applied to Expense and Expense13Period.
    /// </summary>
    public class JobCacheUpdateExpenseDatabaseOperation : UpdateBatchOnKeysOperation<JobCacheEntity, IJobCacheKey>
    {
        /// <summary>
        /// Read back by CoalesceOperations; the set expressions are fixed from the constructor
        /// arguments.
        /// </summary>
        public decimal Delta { get; set; }
        public decimal Delta13Period { get; set; }
        public JobCacheUpdateExpenseDatabaseOperation(decimal delta, decimal delta13Period, params IJobCacheKey[] keys)
        : base(keys, () => GetFilterExpression(keys), new IUpdateSetExpression[] { new AddDeltaExpression(JobCacheFields.Expense, delta), new AddDeltaExpression(JobCacheFields.Expense13Period, delta13Period) })
        {
            Delta = delta;
            Delta13Period = delta13Period;
        }

        /// <summary>
        /// Filter is deferred through the base-class lambda and matches rows whose JobId equals any
        /// key's JobId.
        /// </summary>
        private static VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API.IFilterExpression GetFilterExpression(IEnumerable<IJobCacheKey> keys)
        {
            return new OrConjunctionExpression
            (
                keys.Select
                (
                    key => new AndConjunctionExpression
                    (
                        new FieldPredicateExpression(JobCacheFields.JobId, key.JobId)
                    )
                )
            );
        }

        /// <summary>
        /// Sums expense deltas per JobId, skips jobs where both sums are zero, and emits one
        /// operation per distinct pair of sums.
        /// </summary>
        public static IEnumerable<JobCacheUpdateExpenseDatabaseOperation> CoalesceOperations
        (
            IEnumerable<JobCacheUpdateExpenseDatabaseOperation> updateAccountRegisterOperations
        )
        {
            // A job that appears under several keys of one operation is counted once per key, so
            // its delta is added that many times.
            return updateAccountRegisterOperations
            .SelectMany(_ => _.Keys.Select(key => new { delta = _.Delta, delta13Period = _.Delta13Period, key.JobId }))
            .GroupBy(operation => new { operation.JobId })
            .Select(g => new { Group = g, deltaSum = g.Sum(c => c.delta) })
            .Select(c => new { c, delta13PeriodSum = c.Group.Sum(g => g.delta13Period) })
            .Where(c => (c.c.deltaSum != 0) || (c.delta13PeriodSum != 0))
            .Select(c => new { c.c.Group.Key.JobId, deltaSum = c.c.deltaSum, delta13Period = c.delta13PeriodSum })
            .GroupBy(operation => new { operation.deltaSum, operation.delta13Period })
            .Select(g => new { g.Key.deltaSum, g.Key.delta13Period, keys = g.Select(c => { var key = ARLiveDynamicType<IJobCacheKey>.NewInstance(); key.JobId = c.JobId; return key; }) })
            .Select(c => new JobCacheUpdateExpenseDatabaseOperation(c.deltaSum, c.delta13Period, c.keys.ToArray()));
        }
    }


    /// <summary>
    /// Same pattern again, applied to Income and Income13Period.
    /// </summary>
    public class JobCacheUpdateIncomeDatabaseOperation : UpdateBatchOnKeysOperation<JobCacheEntity, IJobCacheKey>
    {
        /// <summary>
        /// Read back by CoalesceOperations; the set expressions are fixed from the constructor
        /// arguments.
        /// </summary>
        public decimal Delta { get; set; }
        public decimal Delta13Period { get; set; }
        public JobCacheUpdateIncomeDatabaseOperation(decimal delta, decimal delta13Period, params IJobCacheKey[] keys)
        : base(keys, () => GetFilterExpression(keys), new IUpdateSetExpression[] { new AddDeltaExpression(JobCacheFields.Income, delta), new AddDeltaExpression(JobCacheFields.Income13Period, delta13Period) })
        {
            Delta = delta;
            Delta13Period = delta13Period;
        }

        /// <summary>
        /// One JobId predicate per key, ORed together.
        /// </summary>
        private static VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API.IFilterExpression GetFilterExpression(IEnumerable<IJobCacheKey> keys)
        {
            return new OrConjunctionExpression
            (
                keys.Select
                (
                    key => new AndConjunctionExpression
                    (
                        new FieldPredicateExpression(JobCacheFields.JobId, key.JobId)
                    )
                )
            );
        }

        /// <summary>
        /// For example, incomes of (3, 1) and (-3, -1) on one job cancel to (0, 0), and that job
        /// yields no operation.
        /// </summary>
        public static IEnumerable<JobCacheUpdateIncomeDatabaseOperation> CoalesceOperations
        (
            IEnumerable<JobCacheUpdateIncomeDatabaseOperation> updateAccountRegisterOperations
        )
        {
            return updateAccountRegisterOperations
            .SelectMany(_ => _.Keys.Select(key => new { delta = _.Delta, delta13Period = _.Delta13Period, key.JobId }))
            .GroupBy(operation => new { operation.JobId })
            .Select(g => new { Group = g, deltaSum = g.Sum(c => c.delta) })
            .Select(c => new { c, delta13PeriodSum = c.Group.Sum(g => g.delta13Period) })
            .Where(c => (c.c.deltaSum != 0) || (c.delta13PeriodSum != 0))
            .Select(c => new { c.c.Group.Key.JobId, deltaSum = c.c.deltaSum, delta13Period = c.delta13PeriodSum })
            .GroupBy(operation => new { operation.deltaSum, operation.delta13Period })
            .Select(g => new { g.Key.deltaSum, g.Key.delta13Period, keys = g.Select(c => { var key = ARLiveDynamicType<IJobCacheKey>.NewInstance(); key.JobId = c.JobId; return key; }) })
            .Select(c => new JobCacheUpdateIncomeDatabaseOperation(c.deltaSum, c.delta13Period, c.keys.ToArray()));
        }
    }


}
