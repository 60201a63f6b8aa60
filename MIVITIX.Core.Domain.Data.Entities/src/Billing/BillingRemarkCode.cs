/*
 * Defines a coded billing remark with a description, an optional start and stop window and a
 * last-modified date. The attribute rules on Code and Description work alongside Validate, which
 * compares each pair of dates only when both dates are set.
 */
using MIVITIX.Core.Domain.Data.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Domain.Data.Entities.Billing
{
    public class BillingRemarkCode : LISEntity, ICoded, IValidatableObject
    {
        [Required]
        [MaxLength(10)]
        [RegularExpression("^[0-9a-zA-Z._-]+$", ErrorMessage = "Code: Use (-), (_), (.), letters and numbers only please")]
        public string Code { get; set; }
        [Required]
        public string Description { get; set; }
        public DateTime? Start { get; set; }
        public DateTime? LastModified { get; set; }
        public DateTime? Stop { get; set; }
        public string Notes { get; set; }
        public string Comments { get; set; }
        /// <summary>
        /// Each of the three checks runs on its own, so one call can yield several results. With
        /// Start on day 10, LastModified on day 5 and Stop on day 1, all three fire.
        /// </summary>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            if (Stop != null && Start != null && Stop < Start)
                yield return new ValidationResult("Start must be smaller than Stop", new[] { "Start" });

            if (Start != null && LastModified != null && Start > LastModified)
                yield return new ValidationResult("LastModified must be greater than Start", new[] { "LastModified" });

            if (LastModified != null && Stop != null && LastModified > Stop)
                yield return new ValidationResult("Stop must be greater than LastModified", new[] { "Stop" });
        }
    }
}
