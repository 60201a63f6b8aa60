namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Settings
{
    using MIVITIX.Core.Domain.Data.Entities.Settings;

    /// <summary>
    /// The setting for SMTP mapping class.
    /// </summary>
    internal class SmtpSettingMap : LISEntityMap<SmtpSetting>
    {
        /// <summary>
        /// Constructor for the Smtp setting map.
        /// </summary>
        public SmtpSettingMap()
        {
            // The host, port and credentials are required, while Ssl keeps the nullability of its
            // type.
            Property(x => x.Host).IsRequired();
            Property(x => x.Port).IsRequired();
            Property(x => x.Username).IsRequired();
            Property(x => x.Password).IsRequired();
            Property(x => x.Ssl);
        }
    }
}
