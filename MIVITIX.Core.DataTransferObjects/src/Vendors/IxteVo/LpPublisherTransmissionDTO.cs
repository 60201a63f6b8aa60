using System;

namespace MIVITIX.Core.DataTransferObjects.Vendors.IxteVo
{
    /// <summary>
    /// Queued IxteVo delivery for an order; the message is held as raw bytes, with counters for
    /// current and maximum deliveries.
    /// </summary>
    public class LpPublisherTransmissionDTO : LISDTO
    {
        public int OrderId { get; set; }
        public string GroupId { get; set; }
        public DateTime CreationDatetime { get; set; }
        public DateTime EventDatetime { get; set; }
        public int MaxDeliveries { get; set; }
        public int CurrentDelivery { get; set; }
        public byte[] Message { get; set; }
        public string Status { get; set; }
        public DateTime? LastSentToIxtevo { get; set; }
        public DateTime? LastSentToIxteVoInLocalTime
        {
            // Null stays null; other values are converted with ToLocalTime.
            get { return LastSentToIxtevo == null ? LastSentToIxtevo : LastSentToIxtevo.Value.ToLocalTime(); }
        }
    }
}
