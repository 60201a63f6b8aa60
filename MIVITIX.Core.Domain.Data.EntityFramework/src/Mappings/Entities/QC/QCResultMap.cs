/*
 * Configures QCResult so that every result must carry a QCControlId and a TestId. No navigation
 * relationships are set here.
 */
using MIVITIX.Core.Domain.Data.Entities.QC;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.QC;

/// <summary>
/// QCResultMap
/// </summary>
internal class QCResultMap : LISEntityMap<QCResult>
{
    public QCResultMap()
    {
        Property(c => c.QCControlId).IsRequired();

        Property(c => c.TestId).IsRequired();
    }
}
