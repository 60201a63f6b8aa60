/*
 * Maps CustomReportBinary as a one-to-one dependent of its report. It cannot exist without a
 * Parent, and deleting the parent deletes the binary too.
 */
using MIVITIX.Core.Domain.Data.Entities.Reports;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Reports;

/// <summary>
/// CustomReportBinaryMap
/// </summary>
internal class CustomReportBinaryMap : LISEntityMap<CustomReportBinary>
{
    public CustomReportBinaryMap()
    {
        HasRequired(t => t.Parent)
            .WithOptional(m => m.CustomReportBinary)
            .WillCascadeOnDelete(true);
    }
}
