/*
 * Holds one client or patient invoice row for display and billing: order, patient and client
 * details, its charge lines and its canceled tests. The read-only properties recompute on every
 * get from stored fields. They turn enums into upper-case names and dates into current-culture
 * text, add the lines' Amount values into SubTotal, and join test names into one string. Each
 * ChargeClientPatientDTO in Charges links back through Parent and takes its OrderNumber from this
 * row's Code. MissingType accepts the row only when both Physicians and the internal
 * AddressPatient hold text.
 */
using MIVITIX.Core.Shared.Enums.Transactions;
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices
{
    /// <summary>
    /// Client or patient invoice row with display formatting and a simple acceptance check.
    /// </summary>
    public class InvoiceClientPatientDTO : LISDTO
    {
        public int OrderId { get; set; }
        public int InvoiceId { get; set; }
        public string PatientCode { get; set; }
        public int PatientID { get; set; }
        public int ClientId { get; set; }
        public string ClientCode { get; set; }
        public string PatientPhone { get; set; }
        public bool IsRequisition { get; set; }
        /// <summary>
        /// Recomputed from OrderBillingStatus on each read and upper-cased with the current
        /// culture; a value not defined in the enum comes out as its number, for example "7".
        /// </summary>
        public string BillingStatus { get { return OrderBillingStatus.ToString().ToUpper(); } }
        public BillingStatus OrderBillingStatus { get; set; }
        public string CollectionDate
        {
            get
            {
                // "g" is the general short date and short time of the current culture, so the text
                // varies by locale.
                return OrderCollectionDate.HasValue
                    ? OrderCollectionDate.Value.ToString("g")
                    : string.Empty;
            }
        }
        public DateTime? OrderCollectionDate { get; set; }
        public string OrderDate { get; set; }
        public string Physicians { get; set; }
        public string Tests { get; set; }
        public string PatientClient { get; set; }
        /// <summary>
        /// Uses the short date pattern of the current culture, so the same PatientDoB prints
        /// differently by locale; empty when no birth date is stored.
        /// </summary>
        public string BirthDate { get { return PatientDoB.HasValue ? PatientDoB.Value.ToShortDateString() : string.Empty; } }
        public DateTime? PatientDoB { get; set; }
        public string PatientFirstName { get; set; }
        public string PatientLastName { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string ZipCode { get; set; }
        public string ZipCodeExtra { get; set; }
        /// <summary>
        /// Enum.GetName returns null for a value not defined in BillingType, so this yields null
        /// rather than a number, unlike BillingStatus and OrderStatus; ToUpperInvariant keeps the
        /// casing independent of culture.
        /// </summary>
        public string BillTo { get { return Enum.GetName(typeof(BillingType), BillingInfoType)?.ToUpperInvariant(); } }
        public BillingType BillingInfoType { get; set; }
        /// <summary>
        /// Invoice code; each charge line whose Parent is this row reports it as its OrderNumber.
        /// </summary>
        public string Code { get; set; }
        public string PatientRoom { get; set; }
        public string PatientBillingInfo { get; set; }
        public BillingSystemStatus BillingMode { get; set; }
        public string OrderStatus { get { return Status.ToString().ToUpper(); } }
        public OrderStatus Status { get; set; }
        public string JobStatus { get; set; }
        public string CheckSum { get; set; }
        public string CasesWithHoldBilling { get; set; }
        public string ClientAddress { get; set; }
        public string ClientCityName { get; set; }
        public string ClientState { get; set; }
        public string ClientZipCode { get; set; }
        public string ClientPhone { get; set; }
        public string ClientFax { get; set; }
        public string ClientEmail { get; set; }
        public OrderRequisitionStatus OrderJobStatus { get; set; }
        public bool LoadCharges { get; set; }
        /// <summary>
        /// May be null or empty; CanceledTestFormatted turns both into an empty string.
        /// </summary>
        public IList<OrderCanceledTestDTO> CanceledTests { get; set; }
        public string CanceledTestFormatted
        {
            get
            {
                // With tests formatted as A, B and C the result is "A; B; C", and a single test
                // yields just its name with no separator.
                if (CanceledTests == null || !CanceledTests.Any())
                    return string.Empty;

                // Joins the names with "; ". Aggregate needs at least one element, which the guard
                // above ensures.
                return CanceledTests.Select(t => t.TestNameFormatted).Aggregate((t, c) => t + "; " + c);
            }
        }
        public decimal SubTotal
        {
            get
            {
                // Sums every line including inactive ones. It returns 0 for a null or empty list.
                if (Charges != null && Charges.Any())
                    return Charges.Sum(t => t.Amount);

                // Reached when Charges is null or empty; for lines with Amount 10.00, 5.50 and
                // -2.00 the sum above is 13.50, since negative amounts are not filtered out.
                return decimal.Zero;
            }
        }
        /// <summary>
        /// This is internal, so it cannot be set outside this assembly. MissingType depends on it.
        /// </summary>
        internal string AddressPatient { get; set; }
        public bool ChargesFullyLoaded { get; set; }
        /// <summary>
        /// Lines whose Amount values make up SubTotal; for their OrderNumber to show this row's
        /// Code, each line's Parent must be set to this object.
        /// </summary>
        public IList<ChargeClientPatientDTO> Charges { get; set; }
        public IEnumerable<int> ProceduresIds { get; set; }
        public IEnumerable<int> OrganismIds { get; set; }
        public IEnumerable<int> AntibioticIds { get; set; }
        public bool PatientResponsability { get; set; }
        /// <summary>
        /// Stored apart from the OrderDate text; nothing here derives one from the other.
        /// </summary>
        public DateTime OrderDateTime { get; set; }
        public MissingTypes MissingType 
        {
            get
            {
                // Accepted only when both the physician text and the patient address are present.
                // An empty string counts as missing.
                bool required = !string.IsNullOrEmpty(Physicians) && !string.IsNullOrEmpty(AddressPatient);

                // IsNullOrEmpty lets whitespace count as present, so Physicians of " " with any
                // AddressPatient text is Accepted, while a null AddressPatient always gives
                // Rejected.
                return required ? MissingTypes.Accepted : MissingTypes.Rejected;
            }
        }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public int BillId { get; set; }
        public int BillingClientContractId { get; set; }
        public int CaseId { get; set; }
        public int ChargeId { get; set; }
        public int ChargeStatusId { get; set; }
        public string ClientNameKey { get; set; }
        public int ClientPatientGuidId { get; set; }
        public int ClientPatientId { get; set; }
        public string ClientPriceListKey { get; set; }
        public int CurrentBalance { get; set; }
        public int DepartmentId { get; set; }
        public string DownloadedBy { get; set; }
        public string Invoice { get; set; }
        public string InvoiceAccountNumber { get; set; }
        public int InvoiceStatusId { get; set; }
        public string InvoiceType { get; set; }
        public bool IsChecked { get; set; }
        public bool IsComplete { get; set; }
        public bool IsInvoice { get; set; }
        public bool IsOpen { get; set; }
        public bool IsSelected { get; set; }
        public bool IsTotalOperationCharge { get; set; }
        public bool JobCompleted { get; set; }
        public int LisId { get; set; }
        public string LisViewModeStatus { get; set; }
        public int OrderCollectionId { get; set; }
        public int ParentChargeId { get; set; }
        public int ParentId { get; set; }
        public string PatientNamesKey { get; set; }
        public MIVITIX.Core.Shared.Enums.PaymentStatus PaymentStatus { get; set; }
        public bool Posted { get; set; }
        public string PriorityRequisition { get; set; }
        public string PriorityRequisitionLog { get; set; }
        public string PriorityRequisitionSource { get; set; }
        public int RequestId { get; set; }
        public string SenderNameKey { get; set; }
        public bool Void { get; set; }
    }
}
