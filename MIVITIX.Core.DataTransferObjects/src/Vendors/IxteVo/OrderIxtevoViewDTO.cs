/*
 * Flat view of an IxteVo order for listing, with test names as one string and the last-sent time
 * and transmission status stored directly rather than derived from messages.
 */
using System;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Vendors.IxteVo
{
    public class OrderIxtevoViewDTO : LISDTO
    {
        public string Code { get; set; }
        public string Priority { get; set; }
        /// <summary>
        /// OrderDate is required here, unlike the nullable collection and received dates.
        /// </summary>
        public DateTime OrderDate { get; set; }
        public DateTime? CollectionDate { get; set; }
        public DateTime? ReceivedDate { get; set; }
        public int PatientId { get; set; }
        public string LastName { get; set; }
        public string FirstName { get; set; }
        public DateTime? BirthDate { get; set; }
        public int ClientId { get; set; }
        public string Client { get; set; }
        public string Unit { get; set; }
        public int? UnitId { get; set; }
        public string Room { get; set; }
        public string Bed { get; set; }
        public string TestNames { get; set; }
        public OrderStatus Status { get; set; }
        public DateTime? LastSentToIxtevo { get; set; }
        public string TransmissionStatus { get; set; }
        
        public DateTime? LastSentToIxteVoInLocalTime
        {
            get
            {
                // Null passes through; otherwise the stored value goes through ToLocalTime, which
                // treats an Unspecified-kind date as UTC.
                return LastSentToIxtevo == null ? LastSentToIxtevo : LastSentToIxtevo.GetValueOrDefault().ToLocalTime();
            }
        }
    }
}
