/*
 * Holds one order row for the ABN view: codes, patient and client names, test names, and the
 * order, billing and ABN statuses.
 */
namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Orders
{
    using global::System.Collections.Generic;
    using MIVITIX.Core.Shared.Enums;

    public class OrderAbnDTO : LISDTO
    {
        public string Code { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string ClientName { get; set; }

        public IEnumerable<string> Tests { get; set; }

        public OrderStatus Status { get; set; }

        public BillingStatus BillingStatus { get; set; }

        public ABNStatus AbnStatus { get; set; }

        /// <summary>
        /// Joins the test names with "; ", so ["CBC", "BMP"] gives "CBC; BMP" and an empty list
        /// gives "". Tests must be set first, because string.Join throws on a null sequence.
        /// </summary>
        public string TestsDisplay => string.Join("; ", this.Tests);
    }
}
