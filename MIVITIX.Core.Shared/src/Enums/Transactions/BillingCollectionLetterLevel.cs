namespace MIVITIX.Core.Shared.Enums.Transactions
{
    /// <summary>
    /// Level of a collection letter.
    /// </summary>
    public enum BillingCollectionLetterLevel
    {
        None,
        Blocked,
        COLLECTIONS,
        First,
        FIRST_LETTER,
        Fourth,
        FOURTH_LETTER,
        Initial,
        Letter1,
        Letter2,
        Letter3,
        Letter4,
        Level1,
        Level2,
        Level3,
        Open,
        Second,
        SECOND_LETTER,
        Third,
        THIRD_LETTER,
        Warning
    }
}
