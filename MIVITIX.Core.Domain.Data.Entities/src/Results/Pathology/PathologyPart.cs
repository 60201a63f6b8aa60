/*
 * A coded, named part of one order test, with free description text, its images, and an int Sort
 * used to order parts.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Interfaces;

namespace MIVITIX.Core.Domain.Data.Entities.Results.Pathology;

public class PathologyPart : LISEntity, ICoded
{
    /// <summary>
    /// Code is capped at 10 characters and Name at 100, while Description has no length attribute.
    /// </summary>
    [MaxLength(10)]
    public string Code { get; set; }

    [MaxLength(100)]
    public string Name { get; set; }

    public string Description { get; set; }

    public virtual ICollection<PathologyImagePart> Images { get; set; }

    public int M2MOrderTestId { get; set; }
    public virtual M2MOrderTest M2MOrderTest { get; set; }
    public int Sort { get; set; }
}
