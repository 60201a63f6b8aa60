/*
 * Configures the TimeRange complex type, and the empty constructor leaves every column to Entity
 * Framework conventions.
 */
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.ComplexTypes
{
    class TimeRangeMap : System.Data.Entity.ModelConfiguration.ComplexTypeConfiguration<TimeRange>
    {
        public TimeRangeMap()
        {
        }
    }
}
