/*
 * Groups supply items under a required name and a code checked by the same pattern as WebSupply
 * codes. WebSupplies lists the items whose WebSupplyCategoryId points to this category.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Domain.Data.Entities.Inventory
{
    public class WebSupplyCategory : LISEntity
    {
        [Required]
        [MaxLength(25)]
        [RegularExpression("^[0-9a-zA-Z._-]+$",
            ErrorMessage = "Code: Use (-), (_), (.), letters and numbers only please")]
        public string Code { get; set; }

        [Required]
        [MaxLength(100)]
        public string Name { get; set; }

        public virtual ICollection<WebSupply> WebSupplies { get; set; }
    }
}
