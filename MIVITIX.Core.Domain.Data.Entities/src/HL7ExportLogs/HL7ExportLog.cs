/*
 * Records that an order was exported as HL7, with the export type and an optional export date.
 */
using System;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.HL7ExportLogs
{
    public class HL7ExportLog : LISEntity
    {
        public int OrderId { get; set; }
        public DateTime? ExportedDate { get; set; }
        public HL7ExportType ExportType { get; set; }
    }
}
