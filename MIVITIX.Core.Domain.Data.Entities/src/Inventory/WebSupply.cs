/*
 * Stores a supply item with a validated code, a name, free-text config and comments, and a
 * required category.
 */
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Domain.Data.Entities.Inventory
{
    public class WebSupply : LISEntity
    {
        /// <summary>
        /// The pattern allows one or more letters, digits, dots, underscores and hyphens:
        /// "Kit-2.a_b" passes, and "Kit 2" fails on the space.
        /// </summary>
        [Required]
        [MaxLength(25)]
        [RegularExpression("^[0-9a-zA-Z._-]+$",
            ErrorMessage = "Code: Use (-), (_), (.), letters and numbers only please")]
        public string Code { get; set; }

        [Required]
        [MaxLength(100)]
        public string Name { get; set; }


        public string Config { get; set; }

        public string Comments { get; set; }

        public int WebSupplyCategoryId { get; set; }
        public virtual WebSupplyCategory WebSupplyCategory { get; set; }
    }
}
