/*
 * Row shape for transmission records covering destination, scope, timing, page count, status with
 * extended text, retry count, and the transmission and item types.
 */
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Shared.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Domain.Data.Views
{
    public class vwTransmissions : LISEntity
    {
        public int? DestinationId { get; set; }
        public DestinationType? DestinationType { get; set; }

        /// <summary>
        /// MaxLength caps the destination text at 50 characters for validation and column sizing.
        /// </summary>
        [MaxLength(50)]
        public string DestinationValue { get; set; }

        public TransmissionScope Scope { get; set; }

        /// <summary>
        /// CreationDate is required here and is separate from the nullable CreatedDate inherited
        /// from LISEntity.
        /// </summary>
        public DateTime CreationDate { get; set; }
        public DateTime? LastSendAttemptDate { get; set; }

        public int? Pages { get; set; }

        public TransmissionStatus Status { get; set; }
        public string ExtendedStatus { get; set; }
        public int RetryCount { get; set; }
        public TransmissionType TransmissionType { get; set; }
        public TransmissionItemsType? TransmissionItemType { get; set; }
    }
}
