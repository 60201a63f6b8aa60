/*
 * An order row for volume reports, with order dates and statuses, patient, room, client and unit,
 * billing, tests and date-part fields. RoomBed is the only computed member. Month, Quarter and
 * WeekOfYear are nullable while Year is not, so an unset Year reads as 0.
 */
using System;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Billing.Reports.Volume
{
    public class OrderVolumeDTO : LISDTO
    {
        public string OrderCode { get; set; }
        public DateTime? OrderDate { get; set; }
        public DateTime? OrderCollectionDate { get; set; }
        public DateTime? OrderReceivedDate { get; set; }

        public BillingType OrderBillTo { get; set; }
        public OrderStatus OrderStatus { get; set; }
        public BillingStatus OrderBillingStatus { get; set; }
        public OrderRequisitionStatus OrderStatusJob { get; set; }
        
        public int PatientId { get; set; }
        public string PatientLastName { get; set; }
        public string PatientMiddleName { get; set; }
        public string PatientFirstName { get; set; }
        public DateTime? PatientDoB { get; set; }
        public string Bed { get; set; }
        public string Room { get; set; }
        /// <summary>
        /// The result is empty only when both Room and Bed are null or empty. If only one is set,
        /// the hyphen remains, so Room "12" with a null Bed gives "12-".
        /// </summary>
        public string RoomBed => string.IsNullOrEmpty(Room) && string.IsNullOrEmpty(Bed) ? string.Empty : Room + "-" + Bed;

        public int ClientId { get; set; }
        public string Client { get; set; }
        public int? UnitId { get; set; }
        public string Unit { get; set; }

        /// <summary>
        /// Nullable, so a row can carry no billing position.
        /// </summary>
        public int? M2MOrderBillingPosition { get; set; }

        public int? BillTypeId { get; set; }
        public string BillType { get; set; }
        public int? PayerId { get; set; }
        public string Payer { get; set; }

        public string TestNames { get; set; }
        public string Tags { get; set; }
        public int Amount { get; set; }
        public string Priority { get; set; }
        public string CollectedBy { get; set; }
        public int? Month { get; set; }
        public int Year { get; set; }
        public int? Quarter { get; set; }
        public int? WeekOfYear { get; set; }
    }
}
