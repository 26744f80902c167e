/*
 * Holds the id of a linked document for deletion. The id is set once in the constructor and is
 * read-only from outside.
 */
using System;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.SmartBills
{
	public class DeleteLinkedDocumentDatabaseOperation : NullDatabaseCommandOperation
	{
		public DeleteLinkedDocumentDatabaseOperation(Guid documentId)
		{
			DocumentId = documentId;
		}

		public Guid DocumentId { get; private set; }
	}
}
