using System.Collections.Generic;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;
using SD.LLBLGen.Pro.QuerySpec;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set
{
    /// <summary>
    /// A collection of <see cref="IUpdateSetExpression" /> instances
    /// </summary>
    /// <typeparam name="T">The entity type the expressions operate against</typeparam>
    internal class UpdateSetExpressionCollection<T> : List<IUpdateSetExpression> where T : IEntity2
    {
        /// <summary>
        /// Constructor for <see cref="UpdateSetExpressionCollection" />
        /// </summary>
        /// <param name="updateSetExpressions">One or more Update Set Expressions</param>
        public UpdateSetExpressionCollection(params IUpdateSetExpression[] updateSetExpressions)
            : base(updateSetExpressions)
        {
            // Kept as an array alongside the list base. Apply iterates this array, so items added
            // to the list later are ignored.
            this.Expressions = updateSetExpressions;
        }

        /// <summary>
        /// Getter property for Expressions
        /// </summary>
        public IUpdateSetExpression[] Expressions { get; private set; }

        /// <summary>
        /// Applys the change actions to the supplied <see cref="T">intance</see>
        /// </summary>
        /// <param name="instance"></param>
        public void Apply(T instance)
        {
            // Each field's value is replaced by an SQL expression, so the database computes the
            // new value per row.
            foreach (IUpdateSetExpression expression in this.Expressions)
            {
                instance.Fields[expression.Field.FieldIndex].SetExpression(expression.GetAssignmentExpression());
            }

            // Applied after the set expressions so the last-modified stamp is always part of the
            // update.
            CommonEntityBase.UpdateLastModifiedDate(instance);
        }
    }
}
