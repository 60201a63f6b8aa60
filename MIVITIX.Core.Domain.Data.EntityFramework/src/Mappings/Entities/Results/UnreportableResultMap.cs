/*
 * Sets how the ComparisonOperator property of UnreportableResult is mapped, in addition to the
 * shared LISEntityMap setup.
 */
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Results
{
    class UnreportableResultMap : LISEntityMap<UnreportableResult>
    {
        public UnreportableResultMap()
        {
            this.Property(u => u.ComparisonOperator).IsRequired();
            this.Property(t => t.ComparisonOperator).IsOptional();
        }
    }
}
