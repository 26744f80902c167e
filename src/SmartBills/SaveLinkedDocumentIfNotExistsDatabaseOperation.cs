/*
 * Holds a linked document to be saved if it does not yet exist. The reference is set once in the
 * constructor and can be changed only privately.
 */
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.SmartBills
{
	public class SaveLinkedDocumentIfNotExistsDatabaseOperation : NullDatabaseCommandOperation
	{
		public ILinkedDocument LinkedDocument { get; private set; }

		public SaveLinkedDocumentIfNotExistsDatabaseOperation(ILinkedDocument linkedDocument)
		{
			LinkedDocument = linkedDocument;
		}
	}
}
