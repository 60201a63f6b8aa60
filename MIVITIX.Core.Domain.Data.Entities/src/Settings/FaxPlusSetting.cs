namespace MIVITIX.Core.Domain.Data.Entities.Settings
{
    /// <summary>
    /// Account and sender number for a fax service. TransmissionSetting refers to them through
    /// FaxPlusSettingId.
    /// </summary>
    public class FaxPlusSetting : LISEntity
    {
        /// <summary>
        /// Especifica el User Id con el que se ha registrado la cuenta en FAXPLUS
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// Especifica el token de la cuenta en FAXPLUS
        /// </summary>
        public string PersonalToken { get; set; }

        /// <summary>
        /// Número telefónico que aparecerá como remitente las cuando se exporta los fax via FAXPLUS
        /// </summary>
        public string Number { get; set; }
    }
}
