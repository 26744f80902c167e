/*
 * Builds a batched update that adds one delta to Cost and another to Cost13Period. It applies them
 * to every job register row whose job, account, year and month match any key. The constructor
 * passes the keys, a deferred filter and the two add-delta set expressions to the keyed batch base
 * class. CoalesceOperations nets many such operations per job/account/year/month key. It then
 * regroups keys that share the same pair of sums into one operation each.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Huxley.API.Projections;
using VALNEVIK.Huxley.Domain;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class JobRegisterUpdateCostDatabaseOperation : UpdateBatchOnKeysOperation<JobRegisterEntity, IJobRegisterKey>
    {
        public decimal Delta { get; set; }
        public decimal Delta13Period { get; set; }

        /// <summary>
        /// Both deltas go into one update, and a zero delta still produces an add expression for
        /// its column.
        /// </summary>
        public JobRegisterUpdateCostDatabaseOperation(decimal delta, decimal delta13Period, params IJobRegisterKey[] keys) :
            base(keys, () => GetFilterExpression(keys), new AddDeltaExpression(JobRegisterFields.Cost, delta), new AddDeltaExpression(JobRegisterFields.Cost13Period, delta13Period))
        {
            Delta = delta;
            Delta13Period = delta13Period;
        }

        /// <summary>
        /// Each key contributes an AND of four field matches and the keys are ORed, so a row is
        /// touched only when all four of its values match the same key.
        /// </summary>
        private static IFilterExpression GetFilterExpression(IEnumerable<IJobRegisterKey> keys)
        {
            return new OrConjunctionExpression(keys.Select(key => new AndConjunctionExpression(
                 new FieldPredicateExpression(JobRegisterFields.JobId, key.JobId),
                 new FieldPredicateExpression(JobRegisterFields.AccountId, key.AccountId),
                 new FieldPredicateExpression(JobRegisterFields.Year, key.Year),
                 new FieldPredicateExpression(JobRegisterFields.Month, key.Month))));
        }

        public static IEnumerable<JobRegisterUpdateCostDatabaseOperation> CoalesceOperations(IEnumerable<JobRegisterUpdateCostDatabaseOperation> updateAccountRegisterOperations)
        {
            // Each key of each operation becomes one row carrying both of that operation's deltas,
            // so a key listed twice adds its deltas twice.
            return from operation in (from _ in updateAccountRegisterOperations
                                      from key in _.Keys
                                      select new
                                      {
                                          _.Delta,
                                          _.Delta13Period,
                                          key.JobId,
                                          key.AccountId,
                                          key.Year,
                                          key.Month
                                      })
                   group operation by new
                   {
                       operation.JobId,
                       operation.AccountId,
                       operation.Year,
                       operation.Month
                   } into g
                   let deltaSum = g.Sum(c => c.Delta)
                   let delta13PeriodSum = g.Sum(c => c.Delta13Period)
                   where deltaSum != 0m || delta13PeriodSum != 0m
                   select new
                   {
                       g.Key.JobId,
                       g.Key.AccountId,
                       g.Key.Year,
                       g.Key.Month,
                       DeltaSum = deltaSum,
                       Delta13PeriodSum = delta13PeriodSum
                   } into operation
                   group operation by new
                   {
                       operation.DeltaSum,
                       operation.Delta13PeriodSum
                   } into g
                   select new
                   {
                       g.Key.DeltaSum,
                       g.Key.Delta13PeriodSum,
                       Keys = g.Select(c =>
                       {
                           // Rebuilds a key object from the grouped values, because the new
                           // operation's constructor takes key interface instances.
                           var key = ARLiveDynamicType<IJobRegisterKey>.NewInstance();
                           key.JobId = c.JobId;
                           key.AccountId = c.AccountId;
                           key.Year = c.Year;
                           key.Month = c.Month;
                           return key;
                       })
                   } into c
                   select new JobRegisterUpdateCostDatabaseOperation(c.DeltaSum, c.Delta13PeriodSum, c.Keys.ToArray());
        }
    }

}
