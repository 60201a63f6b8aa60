/*
 * Carries one charge line of an insurance invoice. Beyond the coding and pricing also found on
 * client charges, it holds diagnosis slots, the ordering physician, the rendering provider, type
 * of service and the rule ids for price and permitted diagnoses. As with the client charge,
 * OrderNumber is read through the parent invoice, and ChargeTypeFormat and Status are upper-cased
 * enum names computed on each read.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices
{
    public class ChargeInsuranceDTO : LISDTO, IChargePosition
    {
        public InvoiceInsuranceDTO Parent { get; set; }
        public string Charge { get; set; }
        public string Description { get; set; }
        public string CptCode { get; set; }
        public int? CptCodeId { get; set; }
        public string Modifier { get; set; }
        /// <summary>
        /// Place of service is a nullable int here, but a string on the client-patient charge, so
        /// values copied between the two need converting.
        /// </summary>
        public int? Pos { get; set; }
        public int? Tos { get; set; }
        public decimal Price { get; set; }
        public decimal Paid { get; set; }
        public decimal UnitPrice { get; set; }
        public int NumberOfUnits { get; set; }
        public decimal Amount { get; set; }
        public string AddressPatient { get; set; }
        public string MissingInfo { get; set; }
        public int OrderId { get; set; }
        /// <summary>
        /// Empty string when no parent invoice is attached; otherwise the parent's Code as it
        /// stands, which may be null.
        /// </summary>
        public string OrderNumber => Parent == null ? string.Empty : Parent.Code;
        public int? PriceRuleId { get; set; }
        public int? PermittedDXRuleId { get; set; }
        public OrderingPhysicianDTO OrderingPhysician { get; set; }
        public BillingCharge ChargeType { get; set; }
        public int ChargeId { get; set; }
        public BillingChargeStatus ChargeStatus { get; set; }
        public ModifierInsuranceDTO Modifier1 { get; set; }
        public ModifierInsuranceDTO Modifier2 { get; set; }
        public ModifierInsuranceDTO Modifier3 { get; set; }
        public ModifierInsuranceDTO Modifier4 { get; set; }
        /// <summary>
        /// The four numbered diagnosis slots are independent of the Diagnosis sequence below;
        /// setting one does not fill the other.
        /// </summary>
        public DiagnosisInsuranceDTO Diagnosis1 { get; set; }
        public DiagnosisInsuranceDTO Diagnosis2 { get; set; }
        public DiagnosisInsuranceDTO Diagnosis3 { get; set; }
        public DiagnosisInsuranceDTO Diagnosis4 { get; set; }
        public int position { get; set; }
        public int ParentId { get; set; }
        public int TestId { get; set; }
        public string CheckSum { get; set; }
        public bool Adding { get; set; }
        public int Batch { get; set; }
        public Insurance.ChargeRenderingProviderDTO RenderingProvider { get; set; }
        /// <summary>
        /// Fully qualified because this file imports no collections namespace; it stays null until
        /// assigned.
        /// </summary>
        public global::System.Collections.Generic.IEnumerable<DiagnosisInsuranceDTO> Diagnosis { get; set; }
        public bool HasChange { get; set; }
        /// <summary>
        /// Culture-sensitive upper-casing of the enum name, so a member named Lab reads "LAB".
        /// </summary>
        public string ChargeTypeFormat { get { return ChargeType.ToString().ToUpper(); } }
        public string Status { get { return ChargeStatus.ToString().ToUpper(); } }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public int AuthorizationId { get; set; }
        public int BillId { get; set; }
        public string ChargeCode { get; set; }
        public decimal ChargeExtendedAmount { get; set; }
        public int ClientId { get; set; }
        public bool DoNotSubmitChargeToInsurance { get; set; }
        public int InvoiceId { get; set; }
        public bool IsChargeRevoked { get; set; }
        public bool IsPackage { get; set; }
        public bool IsPackageSeparator { get; set; }
        public bool IsPartOfPackage { get; set; }
        public bool IsRemoved { get; set; }
        public bool IsSeparator { get; set; }
        public string LisProcedureCode { get; set; }
        /// <summary>
        /// This array is a third form of modifiers, beside Modifier and Modifier1 to Modifier4, and
        /// is not derived from either.
        /// </summary>
        public string[] Modifiers { get; set; }
        public bool NextChargeIsPartOfPackage { get; set; }
        public int OrderRequisitionId { get; set; }
        public int OrderingPhysicianId { get; set; }
        public int PatientId { get; set; }
        public string PricingCode { get; set; }
        public string ProviderCode { get; set; }
        public string ServiceIcdCodes { get; set; }
    }
}
