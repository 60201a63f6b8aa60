/*
 * Holds one charge's patient responsibility split into four parts, each with a Previous
 * counterpart. PaymentInsuranceChargesDTO adds up only the four current parts, not the Previous
 * ones.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments
{
    public class PaymentInsurancePatientResponsabilityChargesDTo : LISDTO
    {
        public int ChargeId { get; set; }

        public decimal Deductible { get; set; }

        public decimal PreviousDeductible { get; set; }

        public decimal CoPay { get; set; }

        public decimal PreviousCoPay { get; set; }

        public decimal CoIns { get; set; }

        public decimal PreviousCoIns { get; set; }

        public decimal OtherPatientResponsabilityAmount { get; set; }

        public decimal PreviousOtherPatientResponsabilityAmount { get; set; }
    }
}
