/*
 * Full reference lab interface settings for both directions: account, application names, success
 * and fail paths, scheduler ids, and delivery method and message format for each side.
 */
using MIVITIX.Core.Shared.Enums.ReferenceLab;

namespace MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs
{
    public class ReferenceLabConfigurationDTO : LISDTO
    {
        public string AccountId { get; set; }
        public bool EnableExport { get; set; }
        public bool EnableImport { get; set; }
        public string SendingApplication { get; set; }
        public string ReceivingApplication { get; set; }
        public string ExportSuccessPath { get; set; }
        public string ExportFailPath { get; set; }
        public string ImportSuccessPath { get; set; }
        public string ImportFailPath { get; set; }
        /// <summary>
        /// Target settings pair with export and provider settings with import, matching the export
        /// and import configuration DTOs below.
        /// </summary>
        public int TargetConfigurationId { get; set; }
        public int ProviderConfigurationId { get; set; }
        public int ReferenceLabId { get; set; }
        public int? ExportSchedulerId { get; set; }
        public int? ImportSchedulerId { get; set; }
        public MessageDeliveryMethod MessageTarget { get; set; }
        public MessageDeliveryMethod MessageProvider { get; set; }
        public MessageFormat SendFormat { get; set; }
        public MessageFormat ReceiveFormat { get; set; }
    }
}
