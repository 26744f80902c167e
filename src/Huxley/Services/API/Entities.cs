namespace VALNEVIK.Huxley.Services.API.Entities
{
    /// <summary>
    /// Links a bank feed transaction to a journal line.
    /// </summary>
    public interface ISAPIBankFeedJournalLine
    {
        int BankFeedTransactionId { get; set; }

        ISAPIJournalLine JournalLine { get; set; }
    }

    public interface ISAPIJournalLine
    {
        int Id { get; set; }
    }

    /// <summary>
    /// The numbering format of an identifier sequence.
    /// </summary>
    public interface ISAPIIdentifierSequence
    {
        string FormatSpecifier { get; set; }

        int MaxValue { get; set; }

        string Prefix { get; set; }
    }
}
