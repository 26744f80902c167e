/*
 * Describes a database command that deletes a sequence of entities, each exposed through Entity as
 * an IEntity2.
 */
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Operations;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API
{
    public interface IDeleteEntityOperation : IDatabaseCommandOperation
    {
        IEnumerable<IEntity2> Entity { get; }
    }
}
