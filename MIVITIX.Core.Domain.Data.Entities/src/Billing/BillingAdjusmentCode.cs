/*
 * Defines a coded billing adjustment whose Code and Description are checked by data annotations
 * and whose three optional dates are cross-checked by Validate. With Validator.TryValidateObject,
 * Validate runs only after the attribute checks pass, so date-order errors appear only once Code
 * and Description are valid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Interfaces;

namespace MIVITIX.Core.Domain.Data.Entities.Billing
{
    public class BillingAdjusmentCode : LISEntity, ICoded, IValidatableObject
    {
        /// <summary>
        /// [Required] rejects null or empty; the pattern then allows only letters, digits, dot,
        /// underscore and hyphen, up to 10 characters.
        /// </summary>
        [Required]
        [MaxLength(10)]
        [RegularExpression(@"^[0-9a-zA-Z._-]+$", ErrorMessage = "Code: Use (-), (_), (.), letters and numbers only please")]
        public string Code { get; set; }

        [Required]
        public string Description { get; set; }

        public DateTime? Start { get; set; }

        public DateTime? LastModified { get; set; }

        public DateTime? Stop { get; set; }

        public string Notes { get; set; }

        public string Comments { get; set; }

        /// <summary>
        /// Each check runs on its own and is skipped when either of its dates is null, so all three
        /// null yields nothing. Example: Start day 10, LastModified day 5, Stop day 1 breaks all
        /// three orderings and yields three results.
        /// </summary>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            if (Stop != null && Start != null && Stop < Start)
            {
                yield return new ValidationResult("Start must be smaller than Stop", new[] { "Start" });
            }

            if (Start != null && LastModified != null && Start > LastModified)
            {
                yield return new ValidationResult("LastModified must be greater than Start", new[] { "LastModified" });
            }

            if (LastModified != null && Stop != null && LastModified > Stop)
            {
                yield return new ValidationResult("Stop must be greater than LastModified", new[] { "Stop" });
            }
        }
    }
}
