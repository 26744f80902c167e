/*
 * Base for batch UPDATE operations on one entity type. A subclass supplies a filter factory and
 * the set expressions. This class turns the factory into a predicate bucket, and the expressions
 * into a template entity whose fields carry the assignments.
 */
using System;
using VALNEVIK.ARLive.DatabaseOperations;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;
using VALNEVIK.Huxley.API.Operations;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public abstract class UpdateBatchOperation<TEntity> : DatabaseCommandOperation, IUpdateBatchOperation<TEntity> where TEntity : class, IEntity2, new()
    {
        protected UpdateBatchOperation(Func<IFilterExpression> updateFilter, params IUpdateSetExpression[] updateSets)
        {
            UpdateActions = new UpdateSetExpressionCollection<TEntity>(updateSets);
            // The filter is built only when UpdateFilter is invoked. Each call runs the factory
            // again and returns a new bucket.
            UpdateFilter = () =>
                               {
                                   var expression = updateFilter();
                                   return new RelationPredicateBucket(expression.GetPredicate());
                               };
        }

        private UpdateSetExpressionCollection<TEntity> UpdateActions { get; set; }

        public Func<IRelationPredicateBucket> UpdateFilter { get; protected set; }

        IEntity2 IUpdateBatchOperation.GetUpdatedEntity()
        {
            return this.GetUpdatedEntity();
        }

        private TEntity _entity;

        public TEntity GetUpdatedEntity()
        {
            // The template entity is created and filled on the first call, then cached. Later
            // calls return the same instance, with the set expressions applied only once.
            if (_entity == null)
            {
                _entity = new TEntity();
                // Apply puts each set expression on its field by field index, then updates the
                // entity's last modified date.
                UpdateActions.Apply(_entity);    
            }            
            
            return _entity;
        }
    }

    public abstract class UpdateBatchOnKeysOperation<TEntity, TKey> : UpdateBatchOperation<TEntity> where TEntity : class, IEntity2, new()
    {
        protected UpdateBatchOnKeysOperation(TKey[] keys, Func<IFilterExpression> updateFilter, params IUpdateSetExpression[] updateSets) :
            base(updateFilter, updateSets)
        {
            // Keys are only stored here; the rows updated are chosen by the filter factory.
            Keys = keys;     
        }

        public TKey[] Keys { get; set; }
    }
}
