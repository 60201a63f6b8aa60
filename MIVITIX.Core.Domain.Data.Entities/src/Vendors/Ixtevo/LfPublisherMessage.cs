/*
 * Coded message record that belongs to a publisher transmission. It tracks submission, update and
 * acknowledgment times, the acknowledgment code and text, and string status fields.
 */
using System;
using MIVITIX.Core.Domain.Data.Interfaces;

namespace MIVITIX.Core.Domain.Data.Entities.Vendors.Ixtevo
{
    public class LfPublisherMessage : LISEntity, ICoded
    {
        #region Constructors

        public LfPublisherMessage()
        {
            // Each new instance gets a fresh Guid. The setter is public, so a value loaded or
            // copied in later can replace it.
            CorrelationId = Guid.NewGuid();
        }

        #endregion

        public Guid CorrelationId { get; set; }
        public string Code { get; set; }
        public DateTime CreationDatetime { get; set; }
        public DateTime? SubmittedDatetime { get; set; }
        public DateTime? LastUpdateDatetime { get; set; }
        public DateTime? AcknowlegmentDatetime { get; set; }
        public string AcknowlegmentCode { get; set; }
        public string AcknowlegmentMessage { get; set; }
        public string Status { get; set; }
        public string ExtendedStatus { get; set; }
        public int TransmissionId { get; set; }
        public virtual LfPublisherTransmission Transmission { get; set; }
    }
}
