/*
 * Holds one insurance invoice row: order and patient data, the payer billing info in Billing, its
 * ChargeInsuranceDTO lines and its canceled tests. The derived properties read Billing and Charges
 * on every get: SubTotal adds line amounts, the IsMissing flags test single rules, and MissingType
 * combines the payer's requiredInfo flags with invoice fields and the active charge lines to
 * accept or reject the row. Billing and its requiredInfo must be filled before MissingType is
 * read, and each active line's diagnosis slots up to the required count must be set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices
{
    /// <summary>
    /// Insurance invoice row. MissingType decides whether it can be accepted, from the payer's
    /// required-info rules.
    /// </summary>
    public class InvoiceInsuranceDTO : LISDTO
    {
        public int OrderId { get; set; }
        public string PatientCode { get; set; }
        public int PatientID { get; set; }
        public int ClientId { get; set; }
        public bool IsRequisition { get; set; }        
        /// <summary>
        /// Kept as the enum itself; the client invoice instead exposes an upper-cased string of its
        /// status.
        /// </summary>
        public BillingStatus BillingStatus { get; set; }
        /// <summary>
        /// MissingType rejects the row when this is null while requiredInfo.OrderDate is false;
        /// with that flag true, a null date passes.
        /// </summary>
        public DateTime? CollectionDate { get; set; }
        /// <summary>
        /// Not nullable, so an unset value still prints through OrderDate, as the short date of
        /// DateTime.MinValue.
        /// </summary>
        public DateTime OrderDateCurrent { get; set; }
        public string Physicians { get; set; }
        public string Tests { get; set; }
        public string PatientClient { get; set; }
        public string PatientFirstName { get; set; }
        public string PatientLastName { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string ZipCode { get; set; }
        public string ZipCodeExtra { get; set; }
        public int BillTypeId { get; set; }
        public int PayerId { get; set; }
        /// <summary>
        /// Invoice code; every charge line whose Parent is this row shows it as OrderNumber.
        /// </summary>
        public string Code { get; set; }
        public string PatientRoom { get; set; }
        public string PatientBillingInfo { get; set; }
        public OrderStatus OrderStatus { get; set; }
        public int? AttorneyId { get; set; }
        /// <summary>
        /// Payer billing data with the requiredInfo rule flags. When null, MissingType returns
        /// Rejected, both IsMissing flags are false, and BillTypeName and PayerName are null.
        /// </summary>
        public BasicBillingInfoDTO Billing { get; set; }
        public bool HasEmployer { get; set; }
        public string CheckSum { get; set; }
        public string CasesWithHoldBilling { get; set; }
        public string ClientCityName { get; set; }
        public string ClientState { get; set; }
        public string ClientZipCode { get; set; }
        public string ClientPhone { get; set; }
        public string ClientFax { get; set; }
        public string ClientAddress { get; set; }
        public DateTime? PatientDoB { get; set; }
        /// <summary>
        /// Null, not a number, when BillingInfoType holds a value the enum does not define; the
        /// casing does not depend on culture.
        /// </summary>
        public string BillTo { get { return Enum.GetName(typeof(BillingType), BillingInfoType)?.ToUpperInvariant(); } }
        public BillingType BillingInfoType { get; set; }
        public OrderRequisitionStatus JobStatus { get; set; }
        /// <summary>
        /// Short date of the current culture, or empty when there is no PatientDoB.
        /// </summary>
        public string BirthDate { get { return PatientDoB.HasValue ? PatientDoB.Value.ToShortDateString() : string.Empty; } }
        /// <summary>
        /// Formats OrderDateCurrent with the current culture's short date on each read.
        /// </summary>
        public string OrderDate { get { return OrderDateCurrent.ToShortDateString(); } }
        public bool LoadCharges { get; set; }
        public decimal SubTotal
        {
            get
            {
                // Includes inactive lines too, and returns 0 when there are no charges.
                if (Charges != null && Charges.Any())
                    return Charges.Sum(t => t.Amount);

                // Covers null or empty Charges; lines of 40.00, 0.00 and 15.25 give 55.25,
                // whatever their ChargeStatus.
                return decimal.Zero;
            }
        }
        internal string AddressPatient { get; set; }
        /// <summary>
        /// Only lines with ChargeStatus ACTIVE feed MissingType, while SubTotal adds every line.
        /// </summary>
        public IList<ChargeInsuranceDTO> Charges { get; set; }
        public IEnumerable<int> DiagnosisIds { get; set; }
        public bool PatientResponsability { get; set; }
        public IList<OrderCanceledTestDTO> CanceledTests { get; set; }
        public string CanceledTestFormatted
        {
            get
            {
                // Tests formatted as X and Y give "X; Y"; a null or empty list gives an empty
                // string.
                if (CanceledTests == null || !CanceledTests.Any())
                    return string.Empty;

                return CanceledTests.Select(t => t.TestNameFormatted).Aggregate((t, c) => t + "; " + c);
            }
        }
        /// <summary>
        /// True only when the rules require an ordering physician and the invoice-level Physicians
        /// text is empty.
        /// </summary>
        public bool IsMissingPhysicians { get { return Billing != null && Billing.requiredInfo != null && Billing.requiredInfo.OrderingPhysician && string.IsNullOrEmpty(Physicians); } }
        /// <summary>
        /// This ignores the rule flags themselves. The payer name is required whenever the bill
        /// type is multi-payer.
        /// </summary>
        public bool IsMissingPayer { get { return Billing != null && Billing.requiredInfo != null && Billing.BillTypeMultiPayer && string.IsNullOrEmpty(PayerName); } }

        /// <summary>
        /// The address is judged by Billing.MissingAddress, not by AddressPatient. Example with
        /// NumberOfDiagnoses 2: an ACTIVE line whose Diagnosis1.Id is 7 and Diagnosis2.Id is 0
        /// rejects the row, while the same line in any other status is skipped. When
        /// OrderingPhysician is required, an ACTIVE line with a null OrderingPhysician counts as
        /// missing through the ?. and IsNullOrEmpty.
        /// </summary>
        public MissingTypes MissingType
        {
            get
            {
                // Any required field left empty rejects the invoice. A missing Billing rejects it
                // outright. If Billing is set but requiredInfo is null, this throws.
                var generalMissingInfo =
                    Billing == null ||
                    (Billing.requiredInfo.InsuredAddress && Billing.MissingAddress) ||
                    (Billing.requiredInfo.PatientGender && string.IsNullOrEmpty(PatientGender)) ||
                    (Billing.requiredInfo.PatientBirthdate && Billing.InsuredBirthDate == null) ||
                    (Billing.requiredInfo.InsuranceId && string.IsNullOrEmpty(Billing.InsurancedID)) ||
                    (Billing.requiredInfo.InsuranceGroup && string.IsNullOrEmpty(Billing.InsuranceGroup)) ||
                    (Billing.requiredInfo.InsuredsGender && string.IsNullOrEmpty(Billing.InsuredGender)) ||
                    (Billing.requiredInfo.InsuredZipCodeExtra && string.IsNullOrEmpty(Billing.InsuranceZipCodeExtra)) ||
                    (Billing.requiredInfo.RelationshipInsured && string.IsNullOrEmpty(Billing.RelationshipToInsured)) ||
                    (Billing.requiredInfo.InsurancePlan && string.IsNullOrEmpty(Billing.InsurancPlan)) ||
                    (Billing.requiredInfo.PatientPhone && string.IsNullOrEmpty(PatientPhone)) ||
                    (!Billing.requiredInfo.OrderDate && CollectionDate == null);

                // Only ACTIVE lines are checked. Rejection also happens with no charges, when no
                // line is active, or when an active line has no CPT code, or has a zero Amount and
                // no price rule.
                var chargeMissingInfo = Billing == null || Charges == null || (
                    (Billing.requiredInfo.NumberOfDiagnoses >= 1 && Charges.Where(t => t.ChargeStatus == Shared.Enums.MasterFiles.BillingChargeStatus.ACTIVE).Any(t => t.Diagnosis1.Id == 0)) ||
                    (Billing.requiredInfo.NumberOfDiagnoses >= 2 && Charges.Where(t => t.ChargeStatus == Shared.Enums.MasterFiles.BillingChargeStatus.ACTIVE).Any(t => t.Diagnosis2.Id == 0)) ||
                    (Billing.requiredInfo.NumberOfDiagnoses >= 3 && Charges.Where(t => t.ChargeStatus == Shared.Enums.MasterFiles.BillingChargeStatus.ACTIVE).Any(t => t.Diagnosis3.Id == 0)) ||
                    (Billing.requiredInfo.NumberOfDiagnoses >= 4 && Charges.Where(t => t.ChargeStatus == Shared.Enums.MasterFiles.BillingChargeStatus.ACTIVE).Any(t => t.Diagnosis4.Id == 0)) ||
                    (Billing.requiredInfo.OrderingPhysician && Charges.Where(t => t.ChargeStatus == Shared.Enums.MasterFiles.BillingChargeStatus.ACTIVE).Any(t => string.IsNullOrEmpty(t.OrderingPhysician?.Name))) ||
                    Charges.All(t => t.ChargeStatus != Shared.Enums.MasterFiles.BillingChargeStatus.ACTIVE) ||
                    Charges.Where(t => t.ChargeStatus == Shared.Enums.MasterFiles.BillingChargeStatus.ACTIVE).Any( x => x.PriceRuleId == null && x.Amount == 0) ||
                    Charges.Where(t => t.ChargeStatus == Shared.Enums.MasterFiles.BillingChargeStatus.ACTIVE).Any(t => string.IsNullOrEmpty(t.CptCode)));

                // Both flags are computed before this line. For the price test, an ACTIVE line
                // with Amount 0 and PriceRuleId 3 passes, Amount 0 with no rule rejects, and
                // Amount 12 with no rule passes. A list holding only inactive lines rejects
                // through the All check, and so does an empty list, since All is true when there
                // are no elements.
                bool required = generalMissingInfo || chargeMissingInfo;

                // The sense is opposite to InvoiceClientPatientDTO: here true means rejected.
                return required ? MissingTypes.Rejected : MissingTypes.Accepted;
            }
        }
        /// <summary>
        /// Throws if Billing is set but BillType is null.
        /// </summary>
        public string BillTypeName { get { return Billing?.BillType.Name; } }
        /// <summary>
        /// Null when Billing or Billing.Payer is null; with Billing set and a multi-payer bill
        /// type, a null Payer makes IsMissingPayer true.
        /// </summary>
        public string PayerName { get { return Billing?.Payer?.Name; } }
        public string PatientClientCode { get; set; }
        public string PatientUnit { get; set; }
        /// <summary>
        /// Checked by MissingType only when requiredInfo.PatientGender is set; an empty or null
        /// value then rejects the row.
        /// </summary>
        public string PatientGender { get; set; }
        public string Employer { get; set; }
        /// <summary>
        /// Checked by MissingType only when requiredInfo.PatientPhone is set.
        /// </summary>
        public string PatientPhone { get; set; }
        public DateTime? InjuryDate { get; set; }
        /// <summary>
        /// Invoice-level list; MissingType instead reads each charge line's own OrderingPhysician.
        /// </summary>
        public IEnumerable<OrderingPhysicianDTO> OrderingPhysicians { get; set; }
        public BillingSystemStatus BillingMode { get; set; }
        public int PermittedDiagnosis { get; set; }
        public string ClientEmail { get; set; }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public DateTime? ActualBillProcessDate { get; set; }
        public int BillingPatientId { get; set; }
        public int BillingProviderCbciTaxIdId { get; set; }
        public int BillingProviderGroupTaxIdNPIId { get; set; }
        public int BillingProviderId { get; set; }
        public int BillingProviderIndividualTaxIdNPIId { get; set; }
        public bool CanComplete { get; set; }
        public bool CanEdit { get; set; }
        public int CarrierId { get; set; }
        public int ClaimNumber { get; set; }
        public int ClaimStatusId { get; set; }
        public string ClaimType { get; set; }
        public MIVITIX.Core.Shared.Enums.MasterFiles.ClaimErrors ErrorStatus { get; set; }
        public bool HasMergedInvoices { get; set; }
        public bool InsuranceChargePostingBlocked { get; set; }
        /// <summary>
        /// MissingType's group check reads Billing.InsuranceGroup, not this field.
        /// </summary>
        public string InsuranceGroup { get; set; }
        /// <summary>
        /// MissingType's insurance ID check reads the string Billing.InsurancedID, not this number.
        /// </summary>
        public int InsuredID { get; set; }
        public bool InvoiceDetailReset { get; set; }
        public int InvoiceInsuranceBillingOrderOid { get; set; }
        public bool IsAdjusted { get; set; }
        public bool IsJobFinished { get; set; }
        public bool IsPending { get; set; }
        public bool IsPlan { get; set; }
        public bool IsReBill { get; set; }
        public bool IsSchedule { get; set; }
        public bool IsSelected { get; set; }
        public bool IsSystemBilling { get; set; }
        public bool Missing { get; set; }
        public string NonInsuredSelfPay { get; set; }
        public int OrderRequisitionId { get; set; }
        public int OrderingPhysicianId { get; set; }
        public int ProvAccmkyValNo { get; set; }
        public int ReceiptId { get; set; }
        public string Remittance { get; set; }
        public bool Selected { get; set; }
        public int SubscriberGroupPolicyId { get; set; }
        public int WorkflowElementId { get; set; }
    }
}
