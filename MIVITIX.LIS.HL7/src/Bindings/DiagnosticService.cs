namespace Bindings
{
    /// <summary>
    /// The diagnostic service sections the results export names.
    /// </summary>
    internal enum DiagnosticService
    {
        CYTOLOGY
    }

    internal static class DiagnosticServiceExtensions
    {
        /// <summary>
        /// The code of a diagnostic service section in HL7 table 0074 (OBR-24); null for a section it has none for.
        /// </summary>
        internal static string MatchHL7Table0074(this int service)
        {
            switch ((DiagnosticService)service)
            {
                case DiagnosticService.CYTOLOGY:
                    return "CP";
                default:
                    return null;
            }
        }
    }
}
