using System;

namespace MIVITIX.LIS.Billing.HL7.Model
{
    /// <summary>
    /// One charge of the order (a test, worksheet, procedure or fee), sent as an FT1 with its PR1.
    /// </summary>
    public class BilleableItem
    {
        /// <summary>
        /// The set ID of the FT1 segment, written by the exporter with the transaction fields.
        /// </summary>
        public int Index { get; set; }

        public string TransactionId { get; set; }

        public DateTime CollectionDate { get; set; }

        public DateTime TransactionDate { get; set; }

        public int? TestId { get; set; }

        public int? WorksheetId { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public string Type { get; set; }

        public string CptCode { get; set; }

        public decimal Price { get; set; }

        public decimal Amount { get; set; }

        public int Units { get; set; }

        public string FillerOrderNumber { get; set; }

        public string AdvancedAmbulatoryCode { get; set; }

        public string PerformedByIdentifier { get; set; }

        public string PerformedByFirstname { get; set; }

        public string PerformedByLastname { get; set; }
    }
}
