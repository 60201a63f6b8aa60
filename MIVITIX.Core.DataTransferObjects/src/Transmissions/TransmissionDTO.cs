/*
 * Outgoing transmission record with its file id, scope, status and retry state, target, paging
 * counters, sender details and related client and file-metadata ids.
 */
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Transmissions
{
    public class TransmissionDTO : LISDTO
    {
        public string FileId { get; set; }
        /// <summary>
        /// Type and CorrelationId have protected setters, so outside code can read them but only
        /// this class or a subclass can assign them.
        /// </summary>
        public TransmissionType Type { get; protected set; }
        public Guid CorrelationId { get; protected set; }
        public TransmissionScope Scope { get; set; }
        public DateTime CreationDate { get; set; }
        public TransmissionStatus Status { get; set; }
        public string ExtendedStatus { get; set; }
        public DateTime? LastSendAttemptDate { get; set; }
        public int RetryCount { get; set; }
        public TransmissionTargetDTO Target { get; set; }
        public int? CurrentPage { get; set; }
        public int? Pages { get; set; }
        public string LisOnlineSenderFirstName { get; set; }
        public string LisOnlineSenderLastName { get; set; }
        public string LisOnlineSenderEmail { get; set; }
        public List<int> Clients { get; set; }
        public List<int> FileMetadata { get; set; }
    }
}
