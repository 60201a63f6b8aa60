/*
 * Import-side counterpart of the export configuration, with the sending application, import format
 * and provider configuration id in place of the receiving ones.
 */
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using System;

namespace MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs
{
    public class ReferenceLabConfigurationImportDTO : LISDTO
    {
        public bool EnabledIntegrationTransmission { get; set; }
        public string AccountId { get; set; }
        public string SendingApplication { get; set; }
        public MessageFormat ImportFormat { get; set; }
        public int? ProviderConfigurationId { get; set; }
        public int ReferenceLabId { get; set; }
        public int? SchedulerId { get; set; }
        public DateTime? LastFireDatetime { get; set; }
        public string SuccessFolder { get; set; }
        public string FailFolder { get; set; }
    }
}
