namespace LIS.Express.Helpers
{
    /// <summary>
    /// String helpers of the internal-comment rows: a label code read as its text (the labels' .resx is not in
    /// the tree, so as for LIS's strings each code reads as itself) and a format with arguments.
    /// </summary>
    internal static class StringResxExtensions
    {
        internal static string GetStringByResxLabelCode(this string labelCode) => labelCode;

        internal static string FormattedString(this string format, params object[] args) => string.Format(format, args);
    }
}
