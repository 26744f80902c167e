/*
 * Declares enum types with no members, so code that refers to them gets the type only and holds
 * bare numeric values.
 */
namespace VALNEVIK.Huxley.API.Enums
{
    public enum BusinessEventOfType
    {
    }

    public enum IdentifierSequenceEventType
    {
    }
}

namespace VALNEVIK.Huxley.API.Services.BankFeeds
{
    public enum FeedTransactionStatus
    {
    }
}

namespace VALNEVIK.Huxley.API.MSuper
{
    /// <summary>
    /// A super batch payment and the status it has reached.
    /// </summary>
    public interface ISuperBatchPayment
    {
        string BatchPaymentId { get; set; }

        ISuperBatchPaymentStatus BatchPaymentStatus { get; set; }
    }

    /// <summary>
    /// A status pairs a numeric code with a default message text.
    /// </summary>
    public interface ISuperBatchPaymentStatus
    {
        string DefaultMessage { get; set; }

        int Code { get; set; }
    }
}
