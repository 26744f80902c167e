/*
 * Updates the ABN and tax id on the supplier buying detail rows whose SupplierId equals cardId.
 * The filter reaches the base class through a lambda. The assignments are chosen while the object
 * is constructed, and only non-empty values are assigned. Passing null or an empty string leaves
 * that column unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.SmartBills
{
	public class SupplierBuyingDetailUpdateAbnDatabaseOperation : UpdateBatchOperation<SupplierBuyingDetailEntity>
	{
		public SupplierBuyingDetailUpdateAbnDatabaseOperation(int cardId, string abn, string taxId)
			: base(() => GetFilterExpression(cardId), GetUpdateSetExpression(abn, taxId))
		{
		}

		private static IFilterExpression GetFilterExpression(int cardId)
		{
			return new FieldPredicateExpression(SupplierBuyingDetailFields.SupplierId, cardId);
		}

		private static IUpdateSetExpression[] GetUpdateSetExpression(string abn, string taxId)
		{
			// Example: abn "X" with a null taxId yields one expression, for Abnnumber only. Both
			// empty yield an empty array.
			var updateExpressions = new List<IUpdateSetExpression>();
			if (!string.IsNullOrEmpty(abn))
			{
				updateExpressions.Add(new UpdateSetValueExpression(SupplierBuyingDetailFields.Abnnumber, abn));
			}
			if (!string.IsNullOrEmpty(taxId))
			{ 
				updateExpressions.Add(new UpdateSetValueExpression(SupplierBuyingDetailFields.TaxIdNumber, taxId));
			}
			return updateExpressions.ToArray();
		}
	}
}
