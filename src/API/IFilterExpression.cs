/*
 * Supplies an LLBLGen predicate expression, built when GetPredicate is called.
 */
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API
{
	public interface IFilterExpression
	{
		IPredicateExpression GetPredicate();
	}
}
