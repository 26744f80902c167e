/*
 * Implements the edit aggregate interface on the database command base and adds no members.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.Huxley.API.Operations;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
  public class EditAggregateDatabaseOperation : DatabaseCommandOperation, IEditAggregateOperation
  { }
}
