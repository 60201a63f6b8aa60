namespace MIVITIX.Core.Domain.Data.Entities.Settings
{
    /// <summary>
    /// Credentials for a telephony service. SystemSetting and TransmissionSetting each keep their
    /// own reference to this type, so they may point at different records. ProductionEnvironment
    /// picks production over sandbox.
    /// </summary>
    public class RingCentralSetting : LISEntity
    {
        /// <summary>
        /// ClientId según especificación https://developers.ringcentral.com/v1.0/guide/authentication/credentials
        /// </summary>
        public string ClientId { get; set; }

        /// <summary>
        /// ClientSecret según especificación https://developers.ringcentral.com/v1.0/guide/authentication/credentials
        /// </summary>
        public string ClientSecret { get; set; }

        /// <summary>
        /// Número de teléfono según especificación https://developers.ringcentral.com/v1.0/guide/authentication/credentials
        /// </summary>
        public string Account { get; set; }

        /// <summary>
        /// Contraseña según especificación https://developers.ringcentral.com/v1.0/guide/authentication/credentials
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Indica si las credenciales son para el modo productivo o sandbox
        /// </summary>
        public bool ProductionEnvironment { get; set; }
    }
}
