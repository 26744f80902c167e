/*
 * Describes a batch update as a factory that builds the row filter bucket, plus an entity that
 * carries the new values.
 */
using System;
using VALNEVIK.Huxley.API.Operations;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API
{
    public interface IUpdateBatchOperation : IDatabaseCommandOperation
    {
        Func<IRelationPredicateBucket> UpdateFilter { get; }

        IEntity2 GetUpdatedEntity();
    }
}
