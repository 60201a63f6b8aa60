/*
 * Export-side settings for one reference lab: receiving application, account id, export message
 * format, an optional target configuration that points back to this class, scheduling data, and
 * success and fail folder names.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Shared.Enums.ReferenceLab;

namespace MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs
{
    public class ReferenceLabExportConfiguration : LISEntity
    {
        public bool EnabledIntegrationTransmission { get; set; }
        public string AccountId { get; set; }
        public string ReceivingApplication { get; set; }

        public MessageFormat ExportFormat { get; set; }

        /// <summary>
        /// Optional. ReferenceLabFileTargetConfiguration is a target subtype that carries an output
        /// path.
        /// </summary>
        public int? TargetConfigurationId { get; set; }

        public virtual ReferenceLabTargetConfiguration TargetConfiguration { get; set; }

        public int ReferenceLabId { get; set; }

        public virtual ReferenceLaboratory ReferenceLab { get; set; }

        public int? SchedulerId { get; set; }

        public virtual Scheduler Scheduler { get; set; }

        public DateTime? LastFireDatetime { get; set; }

        public string SuccessFolder { get; set; }
        public string FailFolder { get; set; }
    }


}
