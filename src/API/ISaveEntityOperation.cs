/*
 * Describes saving an aggregate entity together with two lists of dependent operations: those
 * linked through a relation and those linked through a pair of fields.
 */
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Operations;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API
{
	public interface ISaveEntityOperation : IAggregateOperation
	{
		List<IDependentDatabaseOperation> DependentDatabaseOperations { get; }

		List<IDependentDatabaseOperationWithoutForeignKey> DependentDatabaseOperationsWithoutForeignKey { get; }
	}
}
