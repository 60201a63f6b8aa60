/*
 * Describes a user's lock on an order, with lock and release times and client and patient details.
 * It also has a ready-made display label.
 */
using System;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.History
{
    public class LockedOrderDTO : LISDTO
    {
        public int OrderId { get; set; }
        public int UserId { get; set; }
        public DateTime LockTime { get; set; }
        public DateTime ReleaseTime { get; set; }
        public string Username { get; set; }
        public string OrderCode { get; set; }
        public string ClientCode { get; set; }
        public string ClientName { get; set; }
        public string PatientLastName { get; set; }
        public string PatientFirstName { get; set; }
        public DateTime? PatientBirthdate { get; set; }
        public string Entry
        {
            // Built on each read; e.g. OrderCode "A1", last name "L" and first name "F" give
            // "Order Code: A1, Patient: L, F". Null parts concatenate as empty text.
            get { return "Order Code: " + OrderCode + ", Patient: " + PatientLastName + ", " + PatientFirstName; }
        }
    }
}
