/*
 * Describes a delete that finds its rows through a filter bucket built on demand, and reports the
 * entity type it affects.
 */
using System;
using VALNEVIK.Huxley.API.Operations;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API
{
    public interface IDeleteEntityOperationByFilter : IDatabaseCommandOperation
    {
        Func<IRelationPredicateBucket> UpdateFilter { get; }

        Type GetEntityType();
    }
}
