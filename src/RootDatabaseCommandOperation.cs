/*
 * Concrete command operation with no members of its own beyond those of DatabaseCommandOperation.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.Huxley.API.Operations;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class RootDatabaseCommandOperation : DatabaseCommandOperation
    {
    }
}
