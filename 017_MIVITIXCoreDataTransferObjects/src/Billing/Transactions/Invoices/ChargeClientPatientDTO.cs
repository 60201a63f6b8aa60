using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices
{
    /// <summary>
    /// Charge line of a client or patient invoice. Parent links back to the owning invoice, and the
    /// invoice subtotal sums Amount over its lines.
    /// </summary>
    public class ChargeClientPatientDTO : LISDTO, IChargePosition
    {
        public int InvoiceDataId { get; set; }
        public InvoiceClientPatientDTO Parent { get; set; }
        public string Charge { get; set; }
        public string Description { get; set; }
        public string CptCode { get; set; }
        public int? CptCodeId { get; set; }
        public string Modifier { get; set; }
        public string Pos { get; set; }
        public decimal Price { get; set; }
        public decimal Paid { get; set; }
        public decimal UnitPrice { get; set; }
        public int NumberOfUnits { get; set; }
        public decimal Amount { get; set; }
        public string AddressPatient { get; set; }
        public string MissingInfo { get; set; }
        public int OrderId { get; set; }
        /// <summary>
        /// This is empty until Parent is set. It reads the invoice code, not an order property, so
        /// it changes whenever Parent changes.
        /// </summary>
        public string OrderNumber => Parent == null ? string.Empty : Parent.Code;
        public BillingCharge ChargeType { get; set; }
        public int ChargeId { get; set; }
        public BillingChargeStatus ChargeStatus { get; set; }
        public int? PriceRuleId { get; set; }
        public ItemDTO Modifier1 { get; set; }
        public ItemDTO Modifier2 { get; set; }
        public ItemDTO Modifier3 { get; set; }
        public ItemDTO Modifier4 { get; set; }
        public string CheckSum { get; set; }
        public int ParentId { get; set; }
        public int position { get; set; }
        public int TestId { get; set; }
        public BillingChargeBillMode BillMode { get; set; }
        public decimal Deductible { get; set; }
        public decimal CoIns { get; set; }
        public decimal CoPay { get; set; }
        public bool HasChange { get; set; }
        /// <summary>
        /// Upper-cased enum name for display. It always yields a name, or the number if the value
        /// is undefined in the enum.
        /// </summary>
        public string ChargeTypeFormat { get { return ChargeType.ToString().ToUpper(); } }
        public string Status { get { return ChargeStatus.ToString().ToUpper(); } }
        /// <summary>
        /// Kept with Deductible, CoIns and CoPay so the line carries the patient's share next to
        /// the insurer amounts.
        /// </summary>
        public decimal PatientResponsabilityAmount { get; set; }
    }
}
