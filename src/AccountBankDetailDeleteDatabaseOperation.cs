/*
 * Deletes the AccountBankDetail row whose RecordId equals the one id given. Unlike the by-account
 * variant, it matches the row's own key and takes a single int rather than an array.
 */
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen
{
    public class AccountBankDetailDeleteDatabaseOperation : DeleteEntityOperationByFilter<AccountBankDetailEntity>
	{
        public AccountBankDetailDeleteDatabaseOperation(int id) : base(() => GetFilterExpression(id))
		{
		    RecordId = id;
		}

		public int RecordId { get; private set; }

		private static IFilterExpression GetFilterExpression(int id)
		{
			return new AndConjunctionExpression
            (
				new FieldPredicateExpression(AccountBankDetailFields.RecordId, id)
			);
		}
	}
}
