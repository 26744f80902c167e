/*
 * Empty abstract base that ties concrete database command operations to the
 * IDatabaseCommandOperation interface.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.Huxley.API.Operations;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public abstract class DatabaseCommandOperation : IDatabaseCommandOperation
    {
    }
}
