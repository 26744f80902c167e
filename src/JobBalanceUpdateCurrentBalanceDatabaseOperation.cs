/*
 * Builds a batched update that adds one delta to CurrentBalance on every job balance row matching
 * any of its job/account keys. The constructor hands the keys, a deferred filter and the add-delta
 * set expression to the keyed batch base class. CoalesceOperations merges many such operations. It
 * sums deltas per job/account pair and drops pairs that net to zero. It then regroups the rest so
 * that each distinct summed delta yields one operation covering all its pairs.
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
    public class JobBalanceUpdateCurrentBalanceDatabaseOperation : UpdateBatchOnKeysOperation<JobBalanceEntity, IJobBalanceKey>
    {
        public decimal Delta { get; set; }

        /// <summary>
        /// The filter is passed as a lambda over keys, so it is built when the base class invokes
        /// it, not here.
        /// </summary>
        public JobBalanceUpdateCurrentBalanceDatabaseOperation(decimal delta, params IJobBalanceKey[] keys) :
            base(keys, () => GetFilterExpression(keys), new AddDeltaExpression(JobBalanceFields.CurrentBalance, delta))
        {
            Delta = delta;
        }

        /// <summary>
        /// The filter is an OR of one (JobId AND AccountId) match per key, so a row is updated only
        /// when its pair appears among the keys.
        /// </summary>
        private static IFilterExpression GetFilterExpression(IEnumerable<IJobBalanceKey> keys)
        {
            return new OrConjunctionExpression(keys.Select(key => new AndConjunctionExpression(
                 new FieldPredicateExpression(JobBalanceFields.JobId, key.JobId),
                 new FieldPredicateExpression(JobBalanceFields.AccountId, key.AccountId))));
        }

        public static IEnumerable<JobBalanceUpdateCurrentBalanceDatabaseOperation> CoalesceOperations(IEnumerable<JobBalanceUpdateCurrentBalanceDatabaseOperation> updateOperations)
        {
            // Flattens each operation into one row per key carrying that operation's delta, so a
            // key listed in several operations is counted once per listing.
            return from operation in (from _ in updateOperations
                                      from key in _.Keys
                                      select new
                                      {
                                          key.JobId,
                                          key.AccountId,
                                          _.Delta
                                      })
                   group operation by new
                   {
                       operation.JobId,
                       operation.AccountId
                   } into g
                   let deltaSum = g.Sum(c => c.Delta)
                   where deltaSum != 0m
                   select new
                   {
                       g.Key.JobId,
                       g.Key.AccountId,
                       DeltaSum = deltaSum
                   } into operation
                   group operation by new
                   {
                       operation.DeltaSum
                   } into g
                   select new
                   {
                       g.Key.DeltaSum,
                       Keys = g.Select(c =>
                       {
                           // Keys are rebuilt as fresh dynamic instances of the key interface,
                           // since the grouped anonymous results carry only the raw id values.
                           var key = ARLiveDynamicType<IJobBalanceKey>.NewInstance();
                           key.AccountId = c.AccountId;
                           key.JobId = c.JobId;
                           return key;
                       })
                   } into c
                   select new JobBalanceUpdateCurrentBalanceDatabaseOperation(c.DeltaSum, c.Keys.ToArray());
        }
    }
}
