/*
 * Defines a billing modifier as a plain coded entity: a Code of up to 25 letters, digits, dots,
 * underscores or hyphens, a required Name of up to 100 characters, and free-text description and
 * comments.
 */
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Interfaces;

namespace MIVITIX.Core.Domain.Data.Entities.Billing
{
    public class BillingModifier : LISEntity, ICoded
    {
        [Required]
        [MaxLength(25)]
        [RegularExpression(@"^[0-9a-zA-Z._-]+$", ErrorMessage = "Code: Use (-), (_), (.), letters and numbers only please")]
        public string Code { get; set; }

        [Required]
        [MaxLength(100)]
        public string Name { get; set; }

        public string Description { get; set; }

        public string Comments { get; set; }
    }
}
