using System;

namespace MIVITIX.Core.DataTransferObjects.Vendors.IxteVo
{
    /// <summary>
    /// One published IxteVo message, with its submission, update and acknowledgment times and
    /// the transmission it belongs to.
    /// </summary>
    public class LpPublisherMessageDTO : LISDTO
    {
        public Guid CorrelationId { get; set; }
        public string Code { get; set; }
        public DateTime CreationDatetime { get; set; }
        public DateTime? SubmittedDatetime { get; set; }
        public DateTime? LastUpdateDatetime { get; set; }
        public DateTime? AcknowlegmentDateTime { get; set; }
        public string AcknowlegmentCode { get; set; }
        public string AcknowlegmentMessage { get; set; }
        public string Status { get; set; }
        public string ExtendedStatus { get; set; }
        public int TransmissionId { get; set; }
    }
}
