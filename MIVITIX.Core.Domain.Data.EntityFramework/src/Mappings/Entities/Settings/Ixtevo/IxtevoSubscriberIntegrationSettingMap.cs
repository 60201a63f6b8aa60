/*
 * Maps IxtevoSubscriberIntegrationSetting to a fixed table name, and IsProductionProcessingMode is
 * listed without facets, so its column follows convention.
 */
using MIVITIX.Core.Domain.Data.Entities.Settings.Ixtevo;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Settings.Ixtevo
{
    internal class IxtevoSubscriberIntegrationSettingMap : LISEntityMap<IxtevoSubscriberIntegrationSetting>
    {
        public IxtevoSubscriberIntegrationSettingMap()
            : base()
        {
            Property(m => m.IsProductionProcessingMode);

            ToTable("IxtevoSubscriberIntegrationSetting");
        }
    }
}
