namespace MIVITIX.Core.Shared.Enums.Transactions
{
    /// <summary>
    /// Captions of the collection letter screens. Each text reads as its own name, as the program's resources do while their translations are absent.
    /// </summary>
    public static class I18nModelua
    {
        public static string lisEdit => nameof(lisEdit);
        public static string lisMarkAsSent => nameof(lisMarkAsSent);
        public static string lisMoreOptions => nameof(lisMoreOptions);
        public static string lisRelatedTransactions => nameof(lisRelatedTransactions);
        public static string lisLedger => nameof(lisLedger);
        public static string lisPatient => nameof(lisPatient);
        public static string lisOrder => nameof(lisOrder);
        public static string lisResults => nameof(lisResults);
        public static string lisCases => nameof(lisCases);
        public static string lisLetter1 => nameof(lisLetter1);
        public static string lisLetter2 => nameof(lisLetter2);
        public static string lisLetter3 => nameof(lisLetter3);
        public static string lisLetter4 => nameof(lisLetter4);
    }
}
