/*
 * Stores a named label layout whose XmlContent holds the format, with a name of at most 50
 * characters.
 */
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Domain.Data.Entities.Common.Labels
{
    public class LabelFormat : LISEntity
    {
        [MaxLength(50)]
        public string Name { get; set; }

        public string Description { get; set; }

        public string XmlContent { get; set; }
    }
}
