/*
 * Export-only view of a reference lab setup: on/off flag, account, receiving application, format,
 * optional target and scheduler ids, the scheduler's last fire time, and success and fail folders.
 */
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using System;

namespace MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs
{
    public class ReferenceLabConfigurationExportDTO : LISDTO
    {
        public bool EnabledIntegrationTransmission { get; set; }
        public string AccountId { get; set; }
        public string ReceivingApplication { get; set; }
        public MessageFormat ExportFormat { get; set; }
        public int? TargetConfigurationId { get; set; }
        public int ReferenceLabId { get; set; }
        public int? SchedulerId { get; set; }
        public DateTime? LastFireDatetime { get; set; }
        public string SuccessFolder { get; set; }
        public string FailFolder { get; set; }
    }
}
