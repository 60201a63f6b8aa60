/*
 * Describes one billable record, keyed by OrderId, that is exported as an HL7 FT1 segment. Several
 * nullable foreign keys point at the possible billed sources. Mode and Type classify the export
 * and the billable kind, and the export log Id links the record to its export run.
 */
using MIVITIX.Core.Shared.Attributes;
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.DataTransferObjects.Billing {
    /// <summary>
    /// Used to bulk return HL7 FT1 Billable records for export to billing system
    /// </summary>
    [EntityName(Many = "Hl7Ft1BillableItems", One = "Hl7Ft1BillableItem")]
    public class Hl7Ft1BillableItemDTO : LISDTO {
        public int? AdditionalFeeId { get; set; }
        public int? OrganismId { get; set; }
        public int OrderId { get; set; }
        public int? ProcedureId { get; set; }
        public int? TestId { get; set; }
        public int? TravelFeeId { get; set; }
        public HL7BillingTestExportMode Mode { get; set; }
        public BillableType Type { get; set; }
        public int? Hl7ExportLogId { get; set; }
        /// <summary>
        /// Not nullable, so a record that was never stamped carries default(DateTime) instead of
        /// null. Consumers cannot use null to detect "not yet exported".
        /// </summary>
        public DateTime ExportedDatetime { get; set; }
    }
}
