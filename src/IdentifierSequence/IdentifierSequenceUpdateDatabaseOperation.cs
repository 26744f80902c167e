/*
 * Updates the identifier sequence rows whose EventType equals the given event type, copying
 * FormatSpecifier, MaxValue and Prefix from the supplied sequence. The filter is wrapped in a
 * lambda for the base class. The three values are read from identifierSequence while this object
 * is constructed, so that argument must not be null. Values it takes on after construction are not
 * picked up.
 */
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.Domain.LLBLGen.EntityClasses;
using VALNEVIK.Huxley.Domain.LLBLGen.HelperClasses;
using VALNEVIK.Huxley.Services.API.Entities;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.API;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Filter;
using VALNEVIK.ARLive.DatabaseOperations.LLBLGen.Update.Set;

namespace VALNEVIK.ARLive.DatabaseOperations.LLBLGen.IdentifierSequence
{
	public class IdentifierSequenceUpdateDatabaseOperation : UpdateBatchOperation<IdentifierSequenceEntity>
	{
		public IdentifierSequenceUpdateDatabaseOperation(IdentifierSequenceEventType eventType, ISAPIIdentifierSequence identifierSequence)
			: base(() => GetFilterExpression(eventType), GetUpdateSetExpression(identifierSequence))
		{
		}

		private static IFilterExpression GetFilterExpression(IdentifierSequenceEventType eventType)
		{
			return new FieldPredicateExpression(IdentifierSequenceFields.EventType, eventType);
		}

		private static IUpdateSetExpression[] GetUpdateSetExpression(ISAPIIdentifierSequence identifierSequence)
		{
			// All three fields are assigned whatever their values are; none is skipped when empty.
			return new List<IUpdateSetExpression>
		    {
		        new UpdateSetValueExpression(IdentifierSequenceFields.FormatSpecifier, identifierSequence.FormatSpecifier),
                new UpdateSetValueExpression(IdentifierSequenceFields.MaxValue, identifierSequence.MaxValue),
		        new UpdateSetValueExpression(IdentifierSequenceFields.Prefix, identifierSequence.Prefix)
		    }.ToArray();
		}
	}
}
