/*
 * A named culture quantity linked to many Tests. ToString returns the Name it inherits from
 * MultiNamedEntity, and Self returns this same instance.
 */
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;

public class CultureQuantity : MultiNamedEntity
{
    public virtual ICollection<Test> Tests { get; set; }
        
    public override string ToString()
    {
        return Name;
    }
    // Just to be more clear on usage
    public CultureQuantity Self => this;
}
