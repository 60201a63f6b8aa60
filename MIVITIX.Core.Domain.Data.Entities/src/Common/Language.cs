/*
 * Stores a language by name only, at most 50 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Domain.Data.Entities.Common
{
    public class Language : LISEntity
    {
        [MaxLength(50)]
        public string Name { get; set; }
    }
}
