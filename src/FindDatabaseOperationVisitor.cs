/*
 * Narrows the generic find visitor to database command operations and passes the mapping function
 * from T to TOut unchanged to the base.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.Huxley.API.Operations;
using VALNEVIK.Huxley.Utilities.Core;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
  public class FindDatabaseOperationVisitor<T, TOut> : FindOperationVisitor<T, IDatabaseCommandOperation, TOut>
    where T : class, IDatabaseCommandOperation
  {
    public FindDatabaseOperationVisitor(System.Func<T, TOut> map)
      : base(map)
    { }
  }
}
