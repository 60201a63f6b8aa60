/*
 * Holds a flattened view of an order for display. It joins the order's status and billing fields
 * with patient demographics, location, client, unit, collector and pre-joined text columns. Only
 * RoomBed and CollectionTime are computed; everything else is set by whoever fills the object.
 */
using System;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.ReferenceLab;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Orders
{
    public class OrderViewDTO: LISDTO
    {
		public string Code { get; set; }
        public string Priority { get; set; }
		public DateTime OrderDate { get; set; }
		public DateTime? CollectionDate { get; set; }
		public DateTime? ReceivedDate { get; set; }
		public BillingType BillTo { get; set; }
		public OrderStatus Status { get; set; }
        public BillingStatus OrderBillingStatus { get; set; }
        public OrderRequisitionStatus OrderStatusJob { get; set; }
		public int PatientId { get; set; }
		public string PatientLastName { get; set; }
		public string PatientMiddleName { get; set; }
		public string PatientFirstName { get; set; }
		public DateTime? PatientBirthDate { get; set; }
		public string PatientAddress { get; set; }
		public int? PatientCityId { get; set; }
		public string PatientCity { get; set; }
		public int? PatientStateId { get; set; }
		public string PatientState { get; set; }
		public int? PatientZipCodeId { get; set; }
		public string PatientZipCode { get; set; }
		public string PatientZipCodeExtra { get; set; }
		public string PatientGender { get; set; }
		public string Bed { get; set; }
		public string Room { get; set; }
        public string RoomBed
        {
            get
            {
                // Empty only when both parts are empty. Otherwise both are always joined with a
                // dash: Room "3" and Bed "" give "3-", while Room "" and Bed "A" give "-A".
                if (string.IsNullOrEmpty(Room) && string.IsNullOrEmpty(Bed))
                {
                    return string.Empty;
                }
                return Room + "-" + Bed;
            }
        }       
		public int ClientId { get; set; }
		public string Client { get; set; }
		public int? UnitId { get; set; }
		public string Unit { get; set; }
		public string TestNames { get; set; }
		public string Tags { get; set; }
		public int? CollectedById { get; set; }
		public string CollectedBy { get; set; }
        /// <summary>
        /// A get-only alias that returns CollectionDate unchanged, date and time included. It
        /// cannot be set separately, so it always matches CollectionDate.
        /// </summary>
        public DateTime? CollectionTime { get { return this.CollectionDate; } }
        /// <summary>
        /// Fasting and EligibilityCheckStatus are nullable enums, so null means no value was
        /// supplied, which is distinct from every enum member.
        /// </summary>
        public ClinicalInfo? Fasting { get; set; }
        /// <summary>
        /// An int rather than a bool; nothing here limits it to 0 or 1.
        /// </summary>
        public int HasPendingResults { get; set; }
        public bool HasWaivedCharges { get; set; }
        public int RebillingLevel { get; set; }
        public string CancellationReasons { get; set; }
        public string Employees { get; set; }
        public string OrderPhysicians { get; set; }
        public EligibilityProcessingStatus? EligibilityCheckStatus { get; set; }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public DateTime? FinalizedDate { get; set; }
        public bool InComplete { get; set; }
        public bool IsInvoiceBillingType { get; set; }
        public int NationalHealthFund { get; set; }
        public int OderedAmount { get; set; }
        public string Path { get; set; }
        public string PaymentType { get; set; }
        public string Type { get; set; }
        public bool WasPackageLabelsPrinted { get; set; }
    }
}
