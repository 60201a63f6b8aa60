/*
 * Combined import and export settings for one reference lab. It holds account and application
 * identifiers, the export and import message formats, an optional target configuration, an
 * optional scheduler and the time the scheduler last fired.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Shared.Enums.ReferenceLab;

namespace MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs
{
    /// <summary>
    /// The reference labs configuration.
    /// </summary>
    public class ReferenceLabConfiguration : LISEntity
    {
        public bool EnabledIntegrationTransmission { get; set; }
        public string AccountId { get; set; }
        public string SendingApplication { get; set; }
        public string ReceivingApplication { get; set; }

        public MessageFormat ExportFormat { get; set; }

        public MessageFormat ImportFormat { get; set; }

        /// <summary>
        /// Nullable, so a configuration can have no target. The target's own Configuration
        /// navigation points at ReferenceLabExportConfiguration, not at this class.
        /// </summary>
        public int? TargetConfigurationId { get; set; }

        public virtual ReferenceLabTargetConfiguration TargetConfiguration { get; set; }
        
        public int ReferenceLabId { get; set; }

        public virtual ReferenceLaboratory ReferenceLab { get; set; }

        public int? SchedulerId { get; set; }

        public virtual Scheduler Scheduler { get; set; }

        public DateTime? LastFireDatetime { get; set; }
    }


}
