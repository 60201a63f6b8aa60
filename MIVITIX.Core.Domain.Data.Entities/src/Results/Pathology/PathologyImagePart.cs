/*
 * One named image of a pathology part, kept as raw bytes beside a separate thumbnail byte array.
 * Its owning PathologyPart is given by PathologyPartId.
 */
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Domain.Data.Entities.Results.Pathology;

public class PathologyImagePart : LISEntity
{
    [MaxLength(100)]
    public string Name { get; set; }

    public virtual int PathologyPartId { get; set; }
    public virtual PathologyPart PathologyPart { get; set; }

    public byte[] Image { get; set; }
    public byte[] Thumbnail { get; set; }
}
