/*
 * A coded, named pathology prefix with free comments and collections of the Tests and Orders tied
 * to it. Code is capped at 10 characters and Name at 100.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Interfaces;

namespace MIVITIX.Core.Domain.Data.Entities.Results.Pathology;

public class PathologyPrefix : LISEntity, ICoded
{
    [MaxLength(10)]
    public string Code { get; set; }

    [MaxLength(100)]
    public string Name { get; set; }

    public string Comments { get; set; }
    public virtual ICollection<Test> Tests { get; set; }
    public virtual ICollection<Order> Orders { get; set; }
}
