/*
 * A date range held as separate nullable year, month and day parts, with validation that the start
 * does not come after the end.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Utils
{
    public class BillingRange : LISEntity, IValidatableObject
    {
        public BillingRange(int initYear, int initMonth, int initDay, int finalYear, int finalMonth, int finalDay)
        {
            InitYear = initYear;
            InitMonth = initMonth;
            InitDay = initDay;
            FinalYear = finalYear;
            FinalMonth = finalMonth;
            FinalDay = finalDay;
        }

        /// <summary>
        /// The parameterless constructor sets all six parts to 0 rather than null.
        /// </summary>
        public BillingRange()
            : this(0, 0, 0, 0, 0, 0)
        {
        }

        public int? InitYear { get; set; }
        public int? InitMonth { get; set; }
        public int? InitDay { get; set; }
        public int? FinalYear { get; set; }
        public int? FinalMonth { get; set; }
        public int? FinalDay { get; set; }

        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // Compares the years first, then the months within the same year, then the days within
            // the same month, and every result names "Start" as its member. A null in either year
            // makes the lifted <= false, so a missing year produces the year error. For example, a
            // start of month 5, day 10 and an end of month 3, day 1 in the same year give the
            // month error and stop there.
            if (InitYear <= FinalYear)
            {
                if (InitYear == FinalYear && InitMonth > FinalMonth)
                {
                    yield return new ValidationResult("InitMonth must be smaller than FinalMonth", new[] { "Start" });
                    yield break;
                }
                if (InitYear == FinalYear && InitMonth == FinalMonth && InitDay > FinalDay)
                {
                    yield return new ValidationResult("InitDay must be smaller than FinalDay", new[] { "Start" });
                }
            }
            else
            {
                yield return new ValidationResult("InitYear must be smaller than FinalYear", new[] { "Start" });
            }
        }
    }
}
