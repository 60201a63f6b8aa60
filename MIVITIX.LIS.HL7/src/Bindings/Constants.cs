namespace Bindings
{
    /// <summary>
    /// HL7 v2 values the results export writes: the header's character set (HL7 table 0211) and country (ISO 3166),
    /// and the delimiters a value must not carry.
    /// </summary>
    internal static class Constants
    {
        internal const string MSHCharacterSet = "ASCII";
        internal const string MSHCountryCode = "USA";
        internal const string Ampersand = "&";
        internal const string VerticalBar = "|";
        internal const string Tilde = "~";
        internal const string Caret = "^";
    }
}
