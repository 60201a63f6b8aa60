/*
 * Records one HL7 export of an order: the order id, the export type and an optional export date.
 */
using System;
using MIVITIX.Core.Shared.Attributes;
using MIVITIX.Core.Shared.Enums;
namespace MIVITIX.Core.DataTransferObjects.HL7ExportLogs;

/// <summary>
/// EntityName supplies the singular and plural labels.
/// </summary>
[EntityName(One = "HL7ExportLog", Many = "HL7ExportLogs")]
public class HL7ExportLogDTO : LISDTO
{
    public int OrderId { get; set; }
    public DateTime? ExportedDate { get; set; }
    public HL7ExportType ExportType { get; set; }

    public HL7ExportLogDTO()
    {
    }
}
