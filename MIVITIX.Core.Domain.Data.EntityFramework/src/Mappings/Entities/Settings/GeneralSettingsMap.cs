/*
 * Maps GeneralSettings for Entity Framework. The timezone, the automatic document and label
 * printer switches and the concurrence area each become a column. Each uses convention defaults,
 * because none of these calls sets a length, nullability or column name.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Settings
{
    using MIVITIX.Core.Domain.Data.Entities.Settings;

    internal class GeneralSettingsMap : LISEntityMap<GeneralSettings>
    {
        public GeneralSettingsMap()
        {
            Property(x => x.Timezone);
            Property(x => x.CreateAutomaticOrderDocuments);
            Property(x => x.EnabledAutomaticExportableDocumentRule);
            Property(x => x.AllowWebAccessForAutomaticDocuments);
            Property(x => x.ShowLabelPrinterForNewOrder);
            Property(x => x.ShowLabelPrinterForNewRequisition);
            Property(x => x.EnabledAutomaticExportableDocumentHL7RefLab);
            Property(x => x.ConcurrenceArea);
        }
    }
}
