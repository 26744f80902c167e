/*
 * Builds batched updates on job register rows, adding one pair of decimal amounts to Expense and
 * Expense13Period on every row that matches a job, account, year and month key. CoalesceOperations
 * merges many of these operations into fewer ones. It sums the amounts for each key, drops keys
 * where both sums are zero, and gives each distinct amount pair one operation over all of its
 * keys.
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
    public class JobRegisterUpdateExpenseDatabaseOperation : UpdateBatchOnKeysOperation<JobRegisterEntity, IJobRegisterKey>
    {
        /// <summary>
        /// Delta goes into the Expense set expression and delta13Period into the Expense13Period
        /// one. The filter is wrapped in a lambda, so it is built from the same keys array only
        /// when the base class invokes it.
        /// </summary>
        public JobRegisterUpdateExpenseDatabaseOperation(decimal delta, decimal delta13Period, params IJobRegisterKey[] keys) : base
            (
                keys,
                () => GetFilterExpression(keys), 
                new AddDeltaExpression(JobRegisterFields.Expense, delta),
                new AddDeltaExpression(JobRegisterFields.Expense13Period, delta13Period)
            )
        {
            Delta = delta;
            Delta13Period = delta13Period;
        }

        /// <summary>
        /// CoalesceOperations reads this back. The set expressions already hold the constructor
        /// value, so assigning it later changes coalescing but not the update.
        /// </summary>
        public Decimal Delta { get; set; }
        
        public Decimal Delta13Period { get; set; }

        static IFilterExpression GetFilterExpression(IEnumerable<IJobRegisterKey> keys)
        {
            // Each key becomes an AND of all four fields, and the keys are ORed together. For
            // example, two keys give (JobId, AccountId, Year, Month of key 1) OR (the same fields
            // of key 2).
            return new OrConjunctionExpression(keys.Select(key => new AndConjunctionExpression(
                new FieldPredicateExpression(JobRegisterFields.JobId, key.JobId),
                new FieldPredicateExpression(JobRegisterFields.AccountId, key.AccountId),
                new FieldPredicateExpression(JobRegisterFields.Year, key.Year),
                new FieldPredicateExpression(JobRegisterFields.Month, key.Month))));
        }

        public static IEnumerable<JobRegisterUpdateExpenseDatabaseOperation> CoalesceOperations(
            IEnumerable<JobRegisterUpdateExpenseDatabaseOperation> updateAccountRegisterOperations)
        {
            // Grouping on an anonymous type compares the four fields by value, so separate key
            // objects with equal fields merge. For example, op A (5, 0) on k1 and k2 plus op B
            // (-5, 2) on k1 gives k1 (0, 2) and k2 (5, 0), which become two operations. If B had
            // been (-5, 0), k1 would sum to (0, 0) and be dropped. The result is deferred and is
            // rebuilt on each enumeration.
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
                                // New key objects are filled from the grouped field values,
                                // because the original key instances are not carried through the
                                // grouping.
                                IJobRegisterKey key = ARLiveDynamicType<IJobRegisterKey>.NewInstance();

                                key.JobId = c.JobId;
                                key.AccountId = c.AccountId;
                                key.Year = c.Year;
                                key.Month = c.Month;
                                
                                return key;
                            })
                        })
                    .Select(c =>
                        new JobRegisterUpdateExpenseDatabaseOperation(c.Delta, c.Delta13Period, c.Keys.ToArray()));
        }
    }
}
