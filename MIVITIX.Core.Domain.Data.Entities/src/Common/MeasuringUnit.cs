/*
 * Stores a unit of measure with a short and a long name. EntityName gives its singular and plural
 * display titles, and ToString shows ShortName.
 */
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Shared.Attributes;

namespace MIVITIX.Core.Domain.Data.Entities.Common
{
    [EntityName(One = "Unit of Measure", Many = "Units of Measure")]
    public class MeasuringUnit : LISEntity
    {
        [MaxLength(17)]
        public string ShortName { get; set; }

        [MaxLength(100)]
        public string LongName { get; set; }

        public override string ToString()
        {
            return ShortName;
        }
    }
}
