/*
 * Maps TransmissionSetting's integration and print domain properties to columns with convention
 * defaults, since no column options are set.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Settings
{
    using MIVITIX.Core.Domain.Data.Entities.Settings;

    internal class TransmissionSettingMap : LISEntityMap<TransmissionSetting>
    {
        public TransmissionSettingMap()
        {
            Property(x => x.Integration);
            Property(x => x.HpePrintDomain);
        }
    }
}
