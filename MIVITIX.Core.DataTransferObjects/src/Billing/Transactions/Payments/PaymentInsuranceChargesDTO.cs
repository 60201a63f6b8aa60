/*
 * Models one billed charge inside an insurance payment and works out its money totals. Amounts
 * already recorded live in the Payments, Adjustments and PatientResponsabilities lists. The amount
 * being entered now lives in editable objects that are created on demand, next to source objects
 * that the pending amounts are compared against. Payment, Adjustment and Deductible read and write
 * through the editable objects. TotalPaid, Balance and RealBalance combine the list sums with them
 * on every read, and PaymentInsuranceDTO adds these figures up across its Charges.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments
{
    public class PaymentInsuranceChargesDTO : LISDTO
    {
        /// <summary>
        /// These are the backing fields for the Editable properties below. They start null and are
        /// filled on first read, so no getter in this class ever sees a null editable object.
        /// </summary>
        private PaymentInsuranceTransactionChargesDTo _editablePayment;
        private  PaymentInsuranceTransactionChargesDTo _editableAdjusment;
        private  PaymentInsuranceTransactionChargesDTo _editableSourcePayment;
        private  PaymentInsuranceTransactionChargesDTo _editableSourceAdjusment;
        private  PaymentInsurancePatientResponsabilityChargesDTo _editablePatientResponsability;

        /// <summary>
        /// Only the three transaction lists are created here, so their sums read 0 on a new object.
        /// PaymentChargeDetailIds and the code lists stay null until they are assigned.
        /// </summary>
        public PaymentInsuranceChargesDTO()
        {
            Payments = new List<PaymentInsuranceTransactionChargesDTo>();
            Adjustments = new List<PaymentInsuranceTransactionChargesDTo>();
            PatientResponsabilities = new List<PaymentInsurancePatientResponsabilityChargesDTo>();
        }

        public List<int> PaymentChargeDetailIds { get; set; }

        public List<string> RemarkCodesList { get; set; }

        public List<string> AdjustmentCodesList { get; set; }

        public List<string> GroupCodeList { get; set; }

        public int InvoiceId { get; set; }

        public int InvoiceDataId { get; set; }

        /// <summary>
        /// Back reference to the owning invoice. Nothing in this class sets it, so it stays null
        /// unless whoever builds the charge assigns it.
        /// </summary>
        public PaymentInsuranceDTO Parent { get; set; }


        public int ChargeId { get; set; }

        public int OrderId { get; set; }

        public string OrderNumber { get; set; }

        public int? CptCodeId { get; set; }

        public int BillType { get; set; }

        public int? PayerId { get; set; }

        public string CptCode { get; set; }

        public string Charge { get; set; }

        public string Description { get; set; }

        public string CPTCode { get; set; }

        public int NumberOfUnits { get; set; }

        public BillingChargeStatus ChargeStatus { get; set; }

        public BillingCharge ChargeType { get; set; }

        public int Position { get; set; }

        public decimal Price { get; set; }

        public decimal Billed { get; set; }

        public string InsAdjusted { get; set; }

        public string InsRemarks { get; set; }

        #region PatientResponsability

        /// <summary>
        /// The four patient responsibility parts hold no state of their own. Each one reads and
        /// writes the matching field of EditablePatientResponsability, so replacing that object
        /// replaces all four values at once.
        /// </summary>
        public decimal Deductible
        {            
            get
            {
                return EditablePatientResponsability.Deductible;
            }
            set
            {
                EditablePatientResponsability.Deductible = value;
            }
        }

        public decimal CoIns
        {
            get   
            {
                return EditablePatientResponsability.CoIns;
            }
            set
            {
                EditablePatientResponsability.CoIns = value;
            }
        }

        public decimal CoPay
        {
            get
            {
                return EditablePatientResponsability.CoPay;
            }
            set
            {
                EditablePatientResponsability.CoPay = value;
            }
       }

        public decimal OtherPatientResponsabilityAmount
        {
            get
            {
                return EditablePatientResponsability.OtherPatientResponsabilityAmount;
            }
            set
            {
                EditablePatientResponsability.OtherPatientResponsabilityAmount = value;
            }
        }

        #endregion

        #region Adjustment

        /// <summary>
        /// Sum of the adjustments already recorded in Adjustments, or 0 when the list is empty. The
        /// adjustment being entered now is Adjustment, not this value.
        /// </summary>
        public decimal Adjusted
        {
            get { return Adjustments.Sum(t => t.Amount); }
        }

        /// <summary>
        /// Amount of the adjustment being edited, kept in EditableAdjusment. Assigning it creates
        /// that object first if needed.
        /// </summary>
        public decimal Adjustment
        {
            get
            {
                return EditableAdjusment.Amount;
            }
            set
            {
                EditableAdjusment.Amount = value;
            }
        }

        /// <summary>
        /// This property is read only. Its value changes only through EditableSourceAdjusment, and
        /// HasChangeSourceAdjusment compares it with Adjustment.
        /// </summary>
        public decimal SourceAdjustmentAmount
        {
            get
            {                
                return EditableSourceAdjusment.Amount;
            }
        }

        #endregion

        #region Payments
        public decimal TotalPaid
        {
            get { return OtherPayment + Payment; }
        }

        /// <summary>
        /// Sums the recorded payments, counting entries that share both Id and ChargeId only once
        /// and keeping the first entry's Amount. Example: the rows (Id 5, ChargeId 9, 40), (5, 9,
        /// 40) and (6, 9, 10) give 50, not 90.
        /// </summary>
        public decimal OtherPayment
        {
            get
            {
                return Payments.GroupBy(r => new { r.Id, r.ChargeId }).Select(g => g.First()).Sum( g => g.Amount);
            }
        }

        
        public decimal Payment
        {
            get
            {
                return EditablePayment.Amount;
            }
            set
            {
                EditablePayment.Amount = value;
            }
        }

        public decimal SourcePaymentAmount
        {
            get
            {
                return EditableSourcePayment.Amount;
            }
        }

        #endregion

        /// <summary>
        /// Total patient responsibility already recorded, adding all four parts of every
        /// PatientResponsabilities row. The values being edited through Deductible, CoPay, CoIns
        /// and OtherPatientResponsabilityAmount are not included.
        /// </summary>
        public decimal PatientResponsability
        {
            get
            {
                return PatientResponsabilities.Sum(t => t.Deductible + t.CoPay + t.CoIns +t.OtherPatientResponsabilityAmount);
            }
        }

        /// <summary>
        /// Amount left after recorded and pending money, floored at 0. A negative pending
        /// adjustment counts as 0, and patient responsibility is not subtracted. Example: Billed
        /// 100, Adjusted 20, Adjustment -5 (used as 0), OtherPayment 30 and Payment 60 give -10,
        /// which is returned as 0.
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

        /// <summary>
        /// Balance from recorded amounts only. It ignores the pending Payment and Adjustment and is
        /// not floored, so it goes negative when recorded payments and adjustments exceed Billed.
        /// </summary>
        public decimal RealBalance
        {
            get
            {
                return Billed - Adjusted - OtherPayment;
            }
        }

        public List<PaymentInsuranceTransactionChargesDTo> Payments { get; set; }
        public List<PaymentInsuranceTransactionChargesDTo> Adjustments { get; set; }
        public List<PaymentInsurancePatientResponsabilityChargesDTo> PatientResponsabilities { get; set; }
        /// <summary>
        /// Upper-case name of the charge type enum value, or its number if the value is not a named
        /// member.
        /// </summary>
        public string ChargeTypeFormat => ChargeType.ToString().ToUpper();
        
        public bool OnHold { get; set; }

        /// <summary>
        /// Created empty on first read, so Amount starts at 0. Assigning null makes the next read
        /// create a fresh empty object, and the old amount is lost.
        /// </summary>
        public PaymentInsuranceTransactionChargesDTo EditablePayment
        {
            get
            {
                return _editablePayment ?? (_editablePayment = new PaymentInsuranceTransactionChargesDTo());
            }
            set
            {
                _editablePayment = value;
            }
        }

        public PaymentInsuranceTransactionChargesDTo EditableAdjusment
        {
            get
            {
                return _editableAdjusment ?? (_editableAdjusment = new PaymentInsuranceTransactionChargesDTo());
            }
            set
            {
                _editableAdjusment = value;
            }
        }

        public PaymentInsuranceTransactionChargesDTo EditableSourcePayment
        {
            get
            {
                return _editableSourcePayment ?? (_editableSourcePayment = new PaymentInsuranceTransactionChargesDTo());
            }
            set
            {
                _editableSourcePayment = value;
            }
        }

        public PaymentInsuranceTransactionChargesDTo EditableSourceAdjusment
        {
            get
            {
                return _editableSourceAdjusment ?? (_editableSourceAdjusment = new PaymentInsuranceTransactionChargesDTo());
            }
            set
            {
                _editableSourceAdjusment = value;
            }
        }

        /// <summary>
        /// True when the pending payment differs from the source payment. With both editable
        /// objects fresh, both amounts are 0, so it starts false.
        /// </summary>
        public bool HasChangeSourcePayment
        {
            get
            {
                return EditableSourcePayment.Amount != EditablePayment.Amount ;
            }
        }

        public bool HasChangeSourceAdjusment
        {
            get
            {
                return EditableSourceAdjusment.Amount != EditableAdjusment.Amount;
            }
        }

        public PaymentInsurancePatientResponsabilityChargesDTo EditablePatientResponsability
        {
            get
            {
                return _editablePatientResponsability ?? (_editablePatientResponsability = new PaymentInsurancePatientResponsabilityChargesDTo());
            }
            set
            {
                _editablePatientResponsability = value;
            }
        }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public int Number { get; set; }
    }
}
