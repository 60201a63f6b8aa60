/*
 * Holds report publishing options: whether to generate reports, production mode, which result
 * categories and whether pending or only final results are included, and the report export, format
 * and encoding.
 */
namespace MIVITIX.Core.DataTransferObjects.Settings.Ixtevo
{
    /// <summary>
    /// Publisher settings for Ixtevo report delivery.
    /// </summary>
    public class IxtevoPublisherSettingDTO : LISDTO
    {
        public bool GenerateReportForEHR { get; set; }
        public bool IsProductionProcessingMode { get; set; }
        public bool IncludePendingResults { get; set; }
        public bool UseOnlyFinalResults { get; set; }
        public bool IncludeStandardResults { get; set; }
        public bool IncludeMicrobiologyResults { get; set; }
        public bool IncludeToxicologyResults { get; set; }
        public string ReportFormat { get; set; }
        public string ReportExport { get; set; }
        public string ReportEncoding { get; set; }

        /// <summary>
        /// New instances include pending, standard, microbiology and toxicology results and use
        /// "PDF", "EMAIL" and "BASE64". GenerateReportForEHR, production mode and
        /// UseOnlyFinalResults start false.
        /// </summary>
        public IxtevoPublisherSettingDTO()
        {
            IncludePendingResults = true;
            IncludeStandardResults = true;
            IncludeMicrobiologyResults = true;
            IncludeToxicologyResults = true;
            ReportExport = "PDF";
            ReportFormat = "EMAIL";
            ReportEncoding = "BASE64";
        }
    }
}
