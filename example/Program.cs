/*
 * Turns command objects into printed statements without running them. Main builds balance, job
 * register, delete and save commands, and the Print methods read the entity, filter and fields
 * each command exposes. Update and delete text goes through ToQueryText, which fills one parameter
 * list per statement; Print then lists that list as @p1, @p2 and so on. Saves are printed as field
 * values only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SD.LLBLGen.Pro.ORMSupportClasses;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Huxley.API.Projections;

namespace Example
{
    /// <summary>
    /// Plays the library's caller: builds commands, then prints the statement each one describes,
    /// with its parameter values. Nothing is run.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            // Account 1 nets to +3; accounts 2 and 3 both net to +5, so they share one update.
            var balanceUpdates = AccountBalanceUpdateCurrentBalanceDatabaseOperation.CoalesceOperations(new[]
            {
                new AccountBalanceUpdateCurrentBalanceDatabaseOperation(5m, 1, 2),
                new AccountBalanceUpdateCurrentBalanceDatabaseOperation(5m, 3),
                new AccountBalanceUpdateCurrentBalanceDatabaseOperation(-2m, 1)
            });
            foreach (var update in balanceUpdates)
            {
                PrintUpdate(update);
            }

            PrintUpdate(new JobRegisterUpdateCostDatabaseOperation(120m, 0m, JobRegisterKey(7, 400, 2026, 3), JobRegisterKey(8, 400, 2026, 3)));

            PrintDelete(new AccountDeleteByRecordIdDatabaseOperation(41, 42));

            PrintSave(new UpdateInventoryPoolDatabaseOperation(9, new byte[] { 0, 0, 0, 5 }, 12.5m, false));
        }

        private static IJobRegisterKey JobRegisterKey(int jobId, int accountId, int year, int month)
        {
            // Each property set below is what the key reads back; a property left unset would read
            // as 0.
            var key = ARLiveDynamicType<IJobRegisterKey>.NewInstance();
            key.JobId = jobId;
            key.AccountId = accountId;
            key.Year = year;
            key.Month = month;
            return key;
        }

        /// <summary>
        /// UPDATE with the template entity's expressions and changed values, where the filter holds.
        /// </summary>
        private static void PrintUpdate(IUpdateBatchOperation operation)
        {
            var parameters = new List<object>();
            IEntity2 entity = operation.GetUpdatedEntity();
            // A field enters SET when it carries an expression or a changed value. A plain value
            // is wrapped in a one-argument function call so that it goes through the same
            // ToQueryText path and parameter list as an expression.
            var assignments = entity.Fields
                .Where(field => field.ExpressionToApply != null || field.IsChanged)
                .Select(field => field.Name + " = " + (field.ExpressionToApply ?? new DbFunctionCall("{0}", field.CurrentValue)).ToQueryText(parameters));

            // C# evaluates the + operands left to right, so string.Join renders the SET
            // assignments before Where renders the filter, and the assignment parameters take the
            // lower @p numbers.
            Print("UPDATE " + EntityName(entity.GetType()) + " SET " + string.Join(", ", assignments) + Where(operation.UpdateFilter(), parameters), parameters);
        }

        private static void PrintDelete(IDeleteEntityOperationByFilter operation)
        {
            var parameters = new List<object>();
            Print("DELETE FROM " + EntityName(operation.GetEntityType()) + Where(operation.UpdateFilter(), parameters), parameters);
        }

        /// <summary>
        /// A save inserts a new entity, or else updates the entity's changed fields.
        /// </summary>
        private static void PrintSave(ISaveEntityOperation operation)
        {
            // Saves show changed values inline rather than as parameters, so no parameter list is
            // built here.
            var changed = operation.Entity.Fields.Where(field => field.IsChanged).Select(field => field.Name + " = " + field.CurrentValue);
            Console.WriteLine("SAVE " + EntityName(operation.Entity.GetType()) + " (IsNew = " + operation.Entity.IsNew + "): " + string.Join(", ", changed));
            Console.WriteLine();
        }

        private static string Where(IRelationPredicateBucket filter, List<object> parameters)
        {
            string condition = filter.PredicateExpression.ToQueryText(parameters);
            // An empty predicate text means no filter, and the statement is printed without a
            // WHERE clause.
            return condition.Length == 0 ? "" : " WHERE " + condition;
        }

        private static string EntityName(Type entityType)
        {
            // This drops the last six characters, so the type name must end in Entity:
            // JobRegisterEntity prints as JobRegister.
            return entityType.Name.Substring(0, entityType.Name.Length - "Entity".Length);
        }

        private static void Print(string statement, List<object> parameters)
        {
            Console.WriteLine(statement);
            for (int i = 0; i < parameters.Count; i++)
            {
                // Parameters are numbered from 1 in the order ToQueryText added them; a null value
                // prints as NULL.
                Console.WriteLine("  @p" + (i + 1) + " = " + (parameters[i] ?? "NULL"));
            }
            Console.WriteLine();
        }
    }
}
