/*
 * Builds batched updates on job register rows, adding one pair of decimal amounts to Income and
 * Income13Period on each row selected by a job, account, year and month key. CoalesceOperations
 * collapses a set of these operations. It totals the amounts per key, discards keys whose two
 * totals are both zero, and emits one operation for each distinct amount pair, covering every key
 * that shares it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class JobRegisterUpdateIncomeDatabaseOperation : UpdateBatchOnKeysOperation<JobRegisterEntity, IJobRegisterKey>
    {
        /// <summary>
        /// Delta feeds the Income set expression and delta13Period the Income13Period one. The
        /// filter is passed as a delegate, so it is only built from these keys when the base class
        /// calls it.
        /// </summary>
        public JobRegisterUpdateIncomeDatabaseOperation(decimal delta, decimal delta13Period, params IJobRegisterKey[] keys) : base
            (
                keys,
                () => GetFilterExpression(keys), 
                new AddDeltaExpression(JobRegisterFields.Income, delta),
                new AddDeltaExpression(JobRegisterFields.Income13Period, delta13Period)
            )
        {
            Delta = delta;
            Delta13Period = delta13Period;
        }

        /// <summary>
        /// Only CoalesceOperations reads this property. Changing it after construction does not
        /// alter the amounts already captured by the set expressions.
        /// </summary>
        public Decimal Delta { get; set; }
        
        public Decimal Delta13Period { get; set; }
        
        static IFilterExpression GetFilterExpression(IEnumerable<IJobRegisterKey> keys)
        {
            // A row is updated when it equals some key on JobId, AccountId, Year and Month
            // together.
            return new OrConjunctionExpression(keys.Select(key => new AndConjunctionExpression(
                new FieldPredicateExpression(JobRegisterFields.JobId, key.JobId),
                new FieldPredicateExpression(JobRegisterFields.AccountId, key.AccountId),
                new FieldPredicateExpression(JobRegisterFields.Year, key.Year),
                new FieldPredicateExpression(JobRegisterFields.Month, key.Month))));
        }

        public static IEnumerable<JobRegisterUpdateIncomeDatabaseOperation> CoalesceOperations(
            IEnumerable<JobRegisterUpdateIncomeDatabaseOperation> updateAccountRegisterOperations)
        {
            // Keys are grouped on an anonymous type of their four fields, which compares by value,
            // so different key objects with the same fields add up together. For example, op A (3,
            // 1) on k1 and op B (3, 1) on k1 and k2 give k1 (6, 2) and k2 (3, 1), which become two
            // operations. Opposite amounts that cancel to (0, 0) remove the key. The query is lazy
            // and re-runs when it is enumerated again.
            return
                updateAccountRegisterOperations
                    .SelectMany(@_ => @_.Keys.Select(key => new { key, @_.Delta, @_.Delta13Period }))
                    .GroupBy(operation => new
                    {
                        operation.key.JobId,
                        operation.key.AccountId,
                        operation.key.Year,
                        operation.key.Month
                    })
                    .Select(g => new
                    {
                        g,
                        deltaSum = g.Sum(c => c.Delta)
                    })
                    .Select(c => new
                    {
                        g = c.g,
                        delta13PeriodSum = c.g.Sum(g => g.Delta13Period),
                        deltaSum = c.deltaSum
                    })
                    .Where(c => c.deltaSum != 0 || c.delta13PeriodSum != 0)
                    .Select(c =>
                        new
                        {
                            c.g.Key.JobId,
                            c.g.Key.AccountId,
                            c.g.Key.Year,
                            c.g.Key.Month,
                            Delta = c.deltaSum,
                            Delta13Period = c.delta13PeriodSum
                        })
                    .GroupBy(operation => new
                    {
                        operation.Delta,
                        operation.Delta13Period
                    })
                    .Select(g =>
                        new
                        {
                            g.Key.Delta,
                            g.Key.Delta13Period,
                            Keys = g.Select(c =>
                            {
                                // Builds a new key from the grouped values, since the grouping
                                // keeps only field values and not the original key instances.
                                IJobRegisterKey key = ARLiveDynamicType<IJobRegisterKey>.NewInstance();

                                key.JobId = c.JobId;
                                key.AccountId = c.AccountId;
                                key.Year = c.Year;
                                key.Month = c.Month;

                                return key;
                            })
                        })
                    .Select(c =>
                        new JobRegisterUpdateIncomeDatabaseOperation(c.Delta, c.Delta13Period, c.Keys.ToArray()));
        }
    }
}
