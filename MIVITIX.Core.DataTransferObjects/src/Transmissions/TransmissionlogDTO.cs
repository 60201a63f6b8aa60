/*
 * Flat log row for one transmission, with destination, scope, status, retry count, and dates
 * converted to local time for display.
 */
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.DataTransferObjects.Transmissions
{
    public class TransmissionlogDTO : LISDTO
    {
        public int DestinationId { get; set; }
        public DestinationType Type { get; set; }
        public string DestinationValue { get; set; }
        public TransmissionScope Scope { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime? LastSendAttemptDate { get; set; }
        public int? Pages { get; set; }
        public TransmissionStatus Status { get; set; }
        public string ExtendedStatus { get; set; }
        public int RetryCount { get; set; }
        
        /// <summary>
        /// Returns local time: ToLocalTime treats an Unspecified-kind date as UTC and leaves a
        /// Local-kind one unchanged; the nullable version below keeps null as null.
        /// </summary>
        public DateTime CreationDateUtcFormatted => CreationDate.ToLocalTime();
        public DateTime? LastSendAttemptDateUtcFormatted => LastSendAttemptDate?.ToLocalTime();
    }
}
