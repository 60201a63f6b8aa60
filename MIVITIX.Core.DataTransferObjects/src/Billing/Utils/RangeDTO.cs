/*
 * Holds a date range split into year, month and day parts for each end, where each part is
 * nullable on its own.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Utils
{
    using MIVITIX.Core.Domain.Data.Entities.Billing.Utils;

    public class RangeDTO : LISDTO
    {
        public int? InitYear { get; set; }

        public int? InitMonth { get; set; }

        public int? InitDay { get; set; }

        public int? FinalYear { get; set; }

        public int? FinalMonth { get; set; }

        public int? FinalDay { get; set; }

        public RangeDTO()
        {
        }

        /// <summary>
        /// Copies the six parts only, so Id and Active from the base keep their defaults.
        /// </summary>
        public RangeDTO(BillingRange billingRange)
        {
            this.InitYear = billingRange.InitYear;
            this.InitMonth = billingRange.InitMonth;
            this.InitDay = billingRange.InitDay;
            this.FinalYear = billingRange.FinalYear;
            this.FinalMonth = billingRange.FinalMonth;
            this.FinalDay = billingRange.FinalDay;
        }
    }
}
