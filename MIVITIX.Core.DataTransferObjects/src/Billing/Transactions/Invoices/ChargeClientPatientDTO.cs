/*
 * Carries one charge line of a client or patient invoice: its coding (CPT, modifiers, place of
 * service), pricing (price, unit price, units, amount, paid) and the patient's deductible,
 * coinsurance and copay split. It holds a reference to its owning invoice, from which the order
 * number is read. Three read-only properties are derived on each read rather than stored:
 * OrderNumber, ChargeTypeFormat and Status.
 */
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices
{
    public class ChargeClientPatientDTO : LISDTO, IChargePosition
    {
        public int InvoiceDataId { get; set; }
        /// <summary>
        /// Owning invoice; ParentId below is a separate plain int, and nothing here keeps the two
        /// in step.
        /// </summary>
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
        /// Computed on each read from the parent's Code; with no parent attached it yields an empty
        /// string instead of throwing, while a parent with a null Code yields null.
        /// </summary>
        public string OrderNumber => Parent == null ? string.Empty : Parent.Code;
        public BillingCharge ChargeType { get; set; }
        public int ChargeId { get; set; }
        public BillingChargeStatus ChargeStatus { get; set; }
        public int? PriceRuleId { get; set; }
        /// <summary>
        /// The four modifier items sit beside the plain string Modifier, and nothing in this class
        /// derives one from the other.
        /// </summary>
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
        /// Upper-cases the enum member name with culture-sensitive ToUpper, so a member named Lab
        /// reads "LAB"; a value with no named member yields its number as text.
        /// </summary>
        public string ChargeTypeFormat { get { return ChargeType.ToString().ToUpper(); } }
        /// <summary>
        /// Same treatment as ChargeTypeFormat, applied to ChargeStatus.
        /// </summary>
        public string Status { get { return ChargeStatus.ToString().ToUpper(); } }
        /// <summary>
        /// Stored as given, not summed here from Deductible, CoIns and CoPay, so callers must set
        /// it themselves.
        /// </summary>
        public decimal PatientResponsabilityAmount { get; set; }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public string AdmUserKeyProfessional { get; set; }
        public string AmountNotBilled { get; set; }
        public string AssignedDoc { get; set; }
        public int AssociatedClientInvoiceId { get; set; }
        public int? BankAccountTypeId { get; set; }
        public int CTClientId { get; set; }
        public int CTPayerId { get; set; }
        public int CaseId { get; set; }
        public int CaseOrderId { get; set; }
        public int ChargeTypeId { get; set; }
        public int ClientId { get; set; }
        public int ClientPatientId { get; set; }
        public int DepartmentId { get; set; }
        public int DoctorRefNo { get; set; }
        public string InvoiceClientPatientCode { get; set; }
        public string InvoiceStatus { get; set; }
        public bool IsActive { get; set; }
        public bool IsAdvance { get; set; }
        public bool IsCancelled { get; set; }
        public bool IsComplete { get; set; }
        public bool IsProcedure { get; set; }
        public bool IsSelected { get; set; }
        public bool IsService { get; set; }
        public bool IsTotalOperationCharge { get; set; }
        public string JobStatus { get; set; }
        public string Kind { get; set; }
        public int LabNumber { get; set; }
        public int LisId { get; set; }
        public bool LoadCharges { get; set; }
        public int PatientID { get; set; }
        public string PerformingDoc { get; set; }
        public int ProfileOrderTestUniqueId { get; set; }
        public string RadTechName { get; set; }
        public int RequestId { get; set; }
        public string RowStatus { get; set; }
    }
}
