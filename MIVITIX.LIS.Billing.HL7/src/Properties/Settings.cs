using System.Configuration;

namespace MIVITIX.LIS.Billing.HL7.Properties
{
    /// <summary>
    /// The values of the message header (MSH) that do not come from the order.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [ApplicationScopedSetting]
        [DefaultSettingValue("LIS")]
        public string SendingApplication => (string)this[nameof(SendingApplication)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("P")]
        public string ProcessingMode => (string)this[nameof(ProcessingMode)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("USA")]
        public string DefaultCountry => (string)this[nameof(DefaultCountry)];

        [ApplicationScopedSetting]
        [DefaultSettingValue("UNICODE UTF-8")]
        public string DefaultCharacterSet => (string)this[nameof(DefaultCharacterSet)];
    }
}
