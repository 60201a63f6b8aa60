/*
 * Registers the export log entity with no settings of its own, so its mapping comes from
 * LISEntityMap and EF conventions.
 */
using System.Data.Entity;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.HL7ExportLogs;
using MIVITIX.Core.Domain.Data.Entities.Locations;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.HL7ExportLogs;

internal class HL7ExportLogMap : LISEntityMap<HL7ExportLog>
{
}
