/*
 * Import-side settings for one reference lab: sending application, account id, import message
 * format, an optional provider configuration, scheduling data, and success and fail folder names.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Shared.Enums.ReferenceLab;

namespace MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs
{
    public class ReferenceLabImportConfiguration : LISEntity
    {
        public bool EnabledIntegrationTransmission { get; set; }
        public string AccountId { get; set; }
        public string SendingApplication { get; set; }

        public MessageFormat ImportFormat { get; set; }

        /// <summary>
        /// Optional. The provider's own ConfigurationId and Configuration point back here, and
        /// ReferenceLabFileProviderConfiguration adds an input path.
        /// </summary>
        public int? ProviderConfigurationId { get; set; }
        public virtual ReferenceLabProviderConfiguration ProviderConfiguration { get; set; }

        public int ReferenceLabId { get; set; }

        public virtual ReferenceLaboratory ReferenceLab { get; set; }

        public int? SchedulerId { get; set; }

        public virtual Scheduler Scheduler { get; set; }

        public DateTime? LastFireDatetime { get; set; }

        public string SuccessFolder { get; set; }
        public string FailFolder { get; set; }
    }
}
