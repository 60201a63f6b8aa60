/*
 * Money and diagnosis helpers for a BilledEntity: the paid and adjusted totals are summed from
 * InsurancePayments, and Balance subtracts both from Price.
 */
using System;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class BilledEntityExtension
    {
        public static decimal Adjusted(this BilledEntity billedEntity)
        {
            var insurancePayments = billedEntity.InsurancePayments;
            // A null payments collection counts as zero, and so does an empty one.
            return insurancePayments == null ? 0.00m : insurancePayments.Sum(t => t.AdjustmentValue);
        }

        public static decimal Paid(this BilledEntity billedEntity)
        {
            var insurancePayments = billedEntity.InsurancePayments;
            return insurancePayments == null ? 0.00m : insurancePayments.Sum(t => t.PaymentValue);
        }

        public static decimal Balance(this BilledEntity billedEntity)
        {
            // Floored at zero so that overpayment never shows as a negative balance: Price 100,
            // Paid 80 and Adjusted 30 give -10, reported as 0.
            return Math.Max(billedEntity.Price - billedEntity.Paid() - billedEntity.Adjusted(), decimal.Zero);
        }

        public static void UpdatePrice(this BilledEntity billedEntity)
        {
            // Overwrites Price from its parts, e.g. SinglePrice 12.50 with UnitCount 3 gives
            // 37.50.
            billedEntity.Price = billedEntity.SinglePrice * billedEntity.UnitCount;
        }

        public static void ClearPatientResponsability(this BilledEntity billedEntity)
        {
            billedEntity.PatientResponsibility = 0.00m;
        }

        public static int DiagnosisCount(this BilledEntity billedEntity)
        {
            // Counts the filled diagnosis slots among the four, e.g. with only slots 1 and 3 set
            // the count is 2.
            return new[] {billedEntity.Diagnosis1Id, billedEntity.Diagnosis2Id, billedEntity.Diagnosis3Id, billedEntity.Diagnosis4Id}.Count(
                t => t != null);
        }
    }
}
