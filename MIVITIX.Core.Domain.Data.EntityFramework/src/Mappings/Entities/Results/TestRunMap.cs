/*
 * Configures TestRun: it may refer to an Instrument and to a DeltaCheck, and its Flag column gets
 * a non-unique index for lookups by flag.
 */
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Findings;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sources;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Results
{
    class TestRunMap : LISEntityMap<TestRun>
    {
        public TestRunMap()
        {
            // Optional link, so a run with no InstrumentId has no instrument. Instruments keep no
            // collection of their runs.
            this.HasOptional(r => r.Instrument).WithMany().HasForeignKey(r => r.InstrumentId);
            // Several runs can share one DeltaCheck and are reached from it through TestRuns. A
            // run may also have no delta check.
            this.HasOptional(t => t.DeltaCheck).WithMany(m => m.TestRuns).HasForeignKey(t => t.DeltaCheckId);
            // The index is not unique, so any number of runs may carry the same Flag value.
            this.HasIndex(x => x.Flag);
        }
    }
}
