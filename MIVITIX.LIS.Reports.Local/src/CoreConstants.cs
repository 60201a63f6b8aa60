namespace MIVITIX.LIS.Reports.Local
{
    /// <summary>
    /// Formats the reports print dates with (EpidemiologyReport's date range), as the rest of the program shows them.
    /// </summary>
    public static class CoreConstants
    {
        public const string DateTimeFormat = "MM/dd/yyyy hh:mm tt";
    }
}
