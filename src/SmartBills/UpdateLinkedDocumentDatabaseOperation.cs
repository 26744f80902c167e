/*
 * Copies BusinessEventLifecycleUid from a linked document onto the stored rows with the same
 * DocumentId, as a batch update.
 */
using System;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.SmartBills
{
	public class UpdateLinkedDocumentDatabaseOperation : UpdateBatchOperation<LinkedDocumentEntity>
	{
		/// <summary>
		/// BusinessEventLifecycleUid is read now, during construction, so a null linkedDocument
		/// fails here. DocumentId is read only when the filter lambda runs, and uses whatever value
		/// the document holds then.
		/// </summary>
		public UpdateLinkedDocumentDatabaseOperation(ILinkedDocument linkedDocument)
			: base(
				() => GetFilterExpression(linkedDocument.DocumentId),
				new UpdateSetValueExpression(
					LinkedDocumentFields.BusinessEventLifecycleUid,
					linkedDocument.BusinessEventLifecycleUid))
		{
		}

		private static IFilterExpression GetFilterExpression(Guid documentId)
		{
			return new FieldPredicateExpression(LinkedDocumentFields.DocumentId, documentId);
		}
	}
}
