/*
 * Abstract base for an extra copy of results sent to a Destination or to an email or fax address,
 * with an attention line, body, selected tests and sending status.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies
{
    public abstract class AdditionalCopy : LISEntity
    {
        /// <summary>
        /// New copies start as NotSent, with LastNotificationTime set to the current UTC time.
        /// </summary>
        public AdditionalCopy()
        {
            Status = AdditionalCopyStatus.NotSent;
            LastNotificationTime = DateTime.UtcNow;
        }

        public int? DestinationId { get; set; }
        public virtual Destination Destination { get; set; }


        /// <summary>
        /// Length limits: attention 50, email 150 and fax 100 characters.
        /// </summary>
        [MaxLength(50)]
        public string Attention { get; set; }
        public string Body { get; set; }
        public AdditionalCopyStatus Status { get; set; }
        [MaxLength(150)]
        public string Email { get; set; }
        [MaxLength(100)]
        public string Fax { get; set; }
        public bool SelectAutomaticallyAllTests { get; set; }
        public DateTime LastNotificationTime { get; set; }
        public virtual ICollection<TestSelected> Tests { get; set; }
        public bool IncludeLabResultsDocuments { get; set; }
    }
}
