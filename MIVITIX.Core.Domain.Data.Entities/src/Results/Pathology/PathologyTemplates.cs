/*
 * A coded, named pathology template, held both as a string in Template and as raw bytes in
 * Templates. Code allows 20 characters and Name 100.
 */
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Interfaces;

namespace MIVITIX.Core.Domain.Data.Entities.Results.Pathology;

public class PathologyTemplates : LISEntity
{
    [MaxLength(20)]
    public string Code { get; set; }

    [MaxLength(100)]
    public string Name { get; set; }

    public string Template { get; set; }

    public byte[] Templates { get; set; }
}
