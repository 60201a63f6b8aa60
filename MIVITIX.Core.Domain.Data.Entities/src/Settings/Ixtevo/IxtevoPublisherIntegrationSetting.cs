/*
 * Publisher-side options for an Ixtevo integration, inheriting the integration link from
 * IntegrationSetting: flags choose which result groups and statuses to include, and three
 * free-form strings carry the report format, export and encoding.
 */
namespace MIVITIX.Core.Domain.Data.Entities.Settings.Ixtevo
{
    public class IxtevoPublisherIntegrationSetting : IntegrationSetting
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
