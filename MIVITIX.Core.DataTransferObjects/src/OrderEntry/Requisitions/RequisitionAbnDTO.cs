namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions
{
    using MIVITIX.Core.Shared.Enums;
    using global::System.Collections.Generic;

    /// <summary>
    /// A requisition in the advance notice list, with its requisition, billing and notice statuses
    /// side by side.
    /// </summary>
    public class RequisitionAbnDTO : LISDTO
    {
        /// <summary>
        /// Gets or sets code.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets first name.
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets last name.
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets client name.
        /// </summary>
        public string ClientName { get; set; }

        /// <summary>
        /// Gets or sets Tests.
        /// </summary>
        public IEnumerable<string> Tests { get; set; }

        /// <summary>
        /// Gets or sets Status.
        /// </summary>
        public RequisitionStatus Status { get; set; }

        /// <summary>
        /// Gets or sets BillingStatus.
        /// </summary>
        public BillingStatus BillingStatus { get; set; }

        /// <summary>
        /// Gets or sets AbnStatus.
        /// </summary>
        public ABNStatus AbnStatus { get; set; }

        /// <summary>
        /// Joins the test names with "; ", for example "CBC; BMP"; string.Join throws if Tests is
        /// null, so set it before binding.
        /// </summary>
        public string TestsDisplay
        {
            get
            {
                return string.Join("; ", this.Tests);
            }
        }
    }
}
