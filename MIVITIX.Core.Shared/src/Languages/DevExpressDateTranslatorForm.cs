namespace MIVITIX.Core.Shared.Languages
{
    /// <summary>
    /// Texts used to print a date period. Each text reads as its own name, as the program's resources do while their translations are absent.
    /// </summary>
    public static class DevExpressDateTranslatorForm
    {
        public static string ReportPeriod => nameof(ReportPeriod);
        public static string Empty => nameof(Empty);
        public static string Through => nameof(Through);
    }
}
