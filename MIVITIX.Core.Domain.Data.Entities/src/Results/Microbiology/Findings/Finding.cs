/*
 * A microbiology finding built on MultiNamedEntity that can be linked to many tests through its
 * Tests collection.
 */
using System.Collections.Generic;

using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Findings
{
    public class Finding : MultiNamedEntity
    {
        public virtual ICollection<Test> Tests { get; set; }
    }
}
