/*
 * Maps Worksheet with a required Code and optional instrument, location and department references.
 */
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using MIVITIX.Core.Domain.Data.EntityFramework.Mappings;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry;

internal class WorksheetMap : LISEntityMap<Worksheet>
{
    public WorksheetMap()
    {
        Property(t => t.Code).IsRequired();

        HasOptional(t => t.Instrument).WithMany()
            .HasForeignKey(t => t.InstrumentId);

        // Location and department each expose a Worksheets collection, so worksheets can be loaded
        // from either side, and a null key leaves the worksheet unassigned.
        HasOptional(t => t.Location).WithMany(t => t.Worksheets)
            .HasForeignKey(t => t.LocationId);
        HasOptional(t => t.Department).WithMany(t => t.Worksheets)
            .HasForeignKey(t => t.DepartmentId);
    }
}
