/*
 * Sets the IsVisible flag on the account rows whose RecordId equals accountId. It passes the base
 * class a lambda for the filter and one value assignment, which is built at construction.
 */
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.ProfitSplit
{
	public class AccountUpdateAccountVisibleDatabaseOperation : UpdateBatchOperation<AccountEntity>
	{
		public AccountUpdateAccountVisibleDatabaseOperation(int accountId, bool isVisible)
			: base(() => GetFilterExpression(accountId), new UpdateSetValueExpression(AccountFields.IsVisible, isVisible))
		{
		}

		private static IFilterExpression GetFilterExpression(int accountId)
		{
			return new FieldPredicateExpression(AccountFields.RecordId, accountId);
		}
	}
}
