/*
 * Microbiology source built on MultiNamedEntity, linked to tests and to join rows that attach it
 * to order tests.
 */
using System.Collections.Generic;

using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sources
{
    public class Source : MultiNamedEntity
    {
        public virtual ICollection<M2MSourceM2MOrderTest> M2MSourceM2MOrderTests { get; set; }
        public virtual ICollection<Test> Tests { get; set; }
    }
}
