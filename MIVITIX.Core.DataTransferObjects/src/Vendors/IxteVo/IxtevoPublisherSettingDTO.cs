/*
 * Settings record with one flag per result category and for EHR reports, pending and final-only
 * results and production mode, plus report format, export and encoding kept as free strings, not
 * enums.
 */
namespace MIVITIX.Core.DataTransferObjects.Vendors.IxteVo
{
    /// <summary>
    /// Flags and format strings that control how reports are published to IxteVo.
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
    }
}
