/*
 * Coded sensitivity billing item with a required name, a description and an optional CPT code
 * link.
 */
using System.ComponentModel.DataAnnotations;

using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Interfaces;

namespace MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sensitivities
{
    public class BillingSensitivity : LISEntity, ICoded
    {
        /// <summary>
        /// The pattern accepts only letters, digits, dot, underscore and hyphen, so "AB_1.2" passes
        /// and "AB 1" fails on the space.
        /// </summary>
        [Required]
        [MaxLength(25)]
        [RegularExpression("^[0-9a-zA-Z._-]+$", ErrorMessage = "Code: Use (-), (_), (.), letters and numbers only please")]
        public string Code { get; set; }

        [Required]
        [MaxLength(100)]
        public string Name { get; set; }

        public string Description { get; set; }

        public int? CptCodeId { get; set; }

        public virtual BillingCptCode CptCode { get; set; }
    }
}
