/*
 * Configures storage for ScalarChange in the ScalarChanges table; unlike the log maps beside it,
 * its Map condition is written on ChangeType rather than LogType.
 */
using System.Data.Entity.ModelConfiguration;
using System.Linq.Expressions;
using System.Data.Entity.ModelConfiguration.Configuration;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Audit
{
   class ScalarChangeMap: LISEntityMap<ScalarChange>
    {
        public ScalarChangeMap()
        {
            Map(t => t.Requires(m => m.ChangeType).Equals(ChangeType.Results));
            ToTable("ScalarChanges");
        }
    }
}
