/*
 * Holds one charge line of a previous ERA payment: order, CPT code, units and the billed, paid,
 * adjusted, patient-responsibility and balance amounts. It also holds up to four adjustment
 * code/amount pairs and four modifier codes.
 */
using System;

namespace MIVITIX.Core.DataTransferObjects.Reports.Billing
{
    public class PreviousERAPaymentChargeDTO
    {
        public string OrderNumber { get; set; }
        public string CptCode { get; set; }
        public string Description { get; set; }
        public int Units { get; set; }
        public decimal Price { get; set; }
        public decimal Billed { get; set; }
        public decimal Paid { get; set; }
        public decimal Adjusted { get; set; }
        public decimal PatientResponsibility { get; set; }
        public decimal Balance { get; set; }
        /// <summary>
        /// Nullable, so a charge can come without a place-of-service value.
        /// </summary>
        public int? POS { get; set; }
        public DateTime? CollectionDate { get; set; }
        /// <summary>
        /// Adjustments sit in four numbered slots, each code paired with the amount of the same
        /// number; an unused slot's amount can stay null.
        /// </summary>
        public string AdjustmentCode1 { get; set; }
        public decimal? AdjustmentAmount1 { get; set; }
        public string AdjustmentCode2 { get; set; }
        public decimal? AdjustmentAmount2 { get; set; }
        public string AdjustmentCode3 { get; set; }
        public decimal? AdjustmentAmount3 { get; set; }
        public string AdjustmentCode4 { get; set; }
        public decimal? AdjustmentAmount4 { get; set; }
        public string ModifierCode1 { get; set; }
        public string ModifierCode2 { get; set; }
        public string ModifierCode3 { get; set; }
        public string ModifierCode4 { get; set; }
        /// <summary>
        /// Kept as one string, not split into separate remark codes.
        /// </summary>
        public string RemarkCodes { get; set; }
    }
}
