/*
 * Models one insurance invoice inside a payment: the patient, client, payer and order details,
 * plus its charges in Charges. The money properties hold no state of their own. Each one sums the
 * matching PaymentInsuranceChargesDTO figure over Charges on every read. Billed is stored
 * separately and is not taken from the charges. Equality and hashing use only Id.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments
{
    public class PaymentInsuranceDTO : LISDTO
    {
        /// <summary>
        /// Charges starts as an empty list, so every sum below reads 0 and OnHold reads false until
        /// charges are assigned.
        /// </summary>
        public PaymentInsuranceDTO()
        {
            Charges = new List<PaymentInsuranceChargesDTO>();
        }

        public bool ImportedPayment { get; set; }

        public string Code { get; set; }

        public int PatientId { get; set; }

        public DateTime InvoiceDate { get; set; }

        public int InvoiceId { get; set; }

        public string InvoiceCode { get; set; }

        public int PaymentId { get; set; }

        public string PaymentIdentifier { get; set; }

        public string PatientCode { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public DateTime? BirthDate { get; set; }

        public int ClientId { get; set; }

        public string Client { get; set; }

        public string ChekNumber { get; set; }

        public int BillTypeId { get; set; }

        public int? PayerId { get; set; }

        public string Billtype { get; set; }

        public string Payer { get; set; }

        public decimal Billed { get; set; }

        public string BillingStatus { get; set; }

        public int OrderId { get; set; }

        public string OrderCode { get; set; }

        public decimal TotalPaid
        {
            get { return Charges.Sum(t => t.TotalPaid); }
        }

        public decimal PreviousPatientResponsibility
        {
            get { return Charges.Sum(t => t.PatientResponsability); }
        }
        
        /// <summary>
        /// Sums the pending responsibility values edited on each charge.
        /// PreviousPatientResponsibility, by contrast, sums the recorded rows.
        /// </summary>
        public decimal PatientResponsibilityEdit
        {
            get { return Charges.Sum(t => t.Deductible + t.CoIns + t.CoPay + t.OtherPatientResponsabilityAmount); }
        }
        
        public decimal Adjusted
        {
            get { return Charges.Sum(t => t.Adjusted); }
        }

        public decimal Adjustment
        {
            get { return Charges.Sum(t => t.Adjustment); }
        }

        public decimal Payment
        {
            get { return Charges.Sum(t => t.Payment); }
        }

        public decimal SourceAdjustmentAmount
        {
            get { return Charges.Sum(t => t.SourceAdjustmentAmount); }
        }

        public decimal SourcePaymentAmount
        {
            get { return Charges.Sum(t => t.SourcePaymentAmount); }
        }

        /// <summary>
        /// Applies the charge-level formula to invoice totals, which can differ from adding up the
        /// charge balances. Example: charges with Adjustment -10 and 4 sum to -6, which is clamped
        /// to 0 here. The charge level clamps only the -10 and subtracts the 4, and it also floors
        /// each charge balance on its own.
        /// </summary>
        public decimal Balance
        {
            get
            {
                var ajust = Adjustment < 0 ? 0 : Adjustment;
                var result = Billed - Adjusted - ajust - OtherPayment - Payment;
                return result < 0 ? 0 : result;
            }
        }

        public decimal OtherPayment
        {
            get { return Charges.Sum(t => t.OtherPayment); }
        }

        public int? ParentTransactionId { get; set; }

        public IEnumerable<PaymentInsuranceChargesDTO> Charges { get; set; }          
       
        public bool Updated { get; set; }
        /// <summary>
        /// True if any charge is on hold, and false when there are no charges.
        /// </summary>
        public bool OnHold {
            get { return Charges.Any(t => t.OnHold); }
        }

        public PaymentInfoDTO PaymentInfo { get; set; }

        public string ImportedPaymentIdentifier { get; set; }

        public BillingImportedPaymentStatus? ImportedPaymentStatus { get; set; }

        /// <summary>
        /// Here the pending Adjustment is not clamped at 0. Example: Billed 100, TotalPaid 70,
        /// Adjusted 20 and Adjustment 15 give 105, so the invoice counts as over billed.
        /// </summary>
        public bool OverBilled
        {
            get { return TotalPaid + Adjustment + Adjusted > Billed; }
        }

        /// <summary>
        /// Two objects with the same Id are equal whatever their other fields, while null or an
        /// object of another type is never equal. GetHashCode uses the same Id, so the Id must not
        /// change while the object sits in a hash set or dictionary.
        /// </summary>
        public override bool Equals(object obj)
        {
            var dto = obj as PaymentInsuranceDTO;
            return dto != null && dto.Id == Id;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public string AdjusmentCode { get; set; }
        public string EditorType { get; set; }
        public bool IsChange { get; set; }
        public bool IsPatientResponsibility { get; set; }
        public bool IsPendingForPayment { get; set; }
        public int LiquidationChargesId { get; set; }
        public int ObjectProviderIdentifier { get; set; }
        public string RemarkCode { get; set; }
        public bool SaveProcess { get; set; }
    }
}
