/*
 * Maps IxtevoPublisherIntegrationSetting to a fixed table name. The Property calls add no facets,
 * so the four report options keep the column types and nullability that conventions derive from
 * their property types.
 */
using MIVITIX.Core.Domain.Data.Entities.Settings.Ixtevo;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Settings.Ixtevo
{
    internal class IxtevoPublisherIntegrationSettingMap : LISEntityMap<IxtevoPublisherIntegrationSetting>
    {
        public IxtevoPublisherIntegrationSettingMap()
            : base()
        {
            Property(m => m.GenerateReportForEHR);
            Property(m => m.ReportFormat);
            Property(m => m.ReportExport);
            Property(m => m.ReportEncoding);

            ToTable("IxtevoPublisherIntegrationSetting");
        }
    }
}
