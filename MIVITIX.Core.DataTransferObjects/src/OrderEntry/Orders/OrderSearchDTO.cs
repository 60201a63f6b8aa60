/*
 * Holds one order search result with patient, client, location, collector and billing fields. It
 * computes a combined room-bed label and a sorted list of top-level test short names for display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Orders
{
    public class OrderSearchDTO : LISDTO
    {
        public string Code { get; set; }
        public DateTime? CollectionDate { get; set; }
        public DateTime? ReceivedDate { get; set; }
        public string LastName { get; set; }
        public string FirstName { get; set; }
        public DateTime? BirthDate { get; set; }
        public string Client { get; set; }
        public string Unit { get; set; }
        public string Room { get; set; }
        public string Bed { get; set; }
        public string RoomBed {
            get
            {
                // Returns empty only when both parts are empty; otherwise it joins them, so Room
                // "12" with Bed "B" gives "12-B", and Room "12" with no bed gives "12-".
                if (string.IsNullOrEmpty(Room) && string.IsNullOrEmpty(Bed))
                {
                    return string.Empty;
                }
                return Room + "-" + Bed;
            }
         }
        public IEnumerable<OrderSearchTestDTO> Tests { get; set; }
        public OrderStatus Status { get; set; }
        public OrderRequisitionStatus OrderStatusJob { get; set; }
        public string CollectedByFirstName { get; set; }
        public string CollectedByLastName { get; set; }
        public string ExternalCollectedBy { get; set; }
        public string DisplayTest
        {
            // Keeps only tests whose Level is 0, sorts their short names and joins them with "; ".
            // Tests is enumerated without a null check, so it must be set before this is read.
            get { return string.Join("; ", Tests.Where(x => x.Level == 0).Select(x => x.TestShortName).OrderBy(x => x)); }
        }
        public BillingType BillingInfoType { get; set; }
        public BillingStatus BillingStatus { get; set; }
    }
}
