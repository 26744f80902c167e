/*
 * Describes a delete of TEntity rows chosen by a filter, exposing the entity type and a predicate
 * bucket factory.
 */
using System;
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
	public class DeleteEntityOperationByFilter<TEntity> : DatabaseCommandOperation, IDeleteEntityOperationByFilter<TEntity>
		where TEntity : class, IEntity2, new()
	{
		public DeleteEntityOperationByFilter(Func<IFilterExpression> updateFilter)
		{
			// The given factory runs again on every UpdateFilter call, so each call gets a new
			// bucket.
			UpdateFilter = () => new RelationPredicateBucket(
				updateFilter().GetPredicate());
		}

		public Func<IRelationPredicateBucket> UpdateFilter { get; private set; }

		public Type GetEntityType()
		{
			return typeof(TEntity);
		}
	}
}
