/*
 * Maps RingCentralSetting so the account, client id, client secret, password and production
 * environment flag are all required. Their columns are therefore non-nullable, and a null in any
 * of them is rejected when saving.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Settings
{
    using MIVITIX.Core.Domain.Data.Entities.Settings;

    /// <summary>
    /// RingCentral setting map.
    /// </summary>
    internal class RingCentralSettingMap : LISEntityMap<RingCentralSetting>
    {
        /// <summary>
        /// Constructor for the RingCentral setting map.
        /// </summary>
        public RingCentralSettingMap()
        {
            Property(x => x.Account).IsRequired();
            Property(x => x.ClientId).IsRequired();
            Property(x => x.ClientSecret).IsRequired();
            Property(x => x.Password).IsRequired();
            Property(x => x.ProductionEnvironment).IsRequired();
        }
    }
}
