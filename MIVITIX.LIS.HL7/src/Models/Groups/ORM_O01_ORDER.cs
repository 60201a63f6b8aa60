using MIVITIX.LIS.HL7.Models.Segments;
using MIVITIX.LIS.HL7.Attributes;

namespace MIVITIX.LIS.HL7.Models.Groups
{
    /// <summary>
    /// One order in an order message: the common order segment, its detail group, clinical trial
    /// data and billing. All of them start as null.
    /// </summary>
    public class ORM_O01_ORDER
    {
        /// <summary>
        ///     Gets or sets the order common segment.
        /// </summary>
        /// <value>
        ///     The ORC.
        /// </value>
        [HL7Property()]
        public ORC ORC { get; set; }

        /// <summary>
        ///     Gets or sets the order details.
        /// </summary>
        /// <value>
        ///     The SequencedOrderDetails.
        /// </value>
        [HL7Property(MemberName = "ORDER_DETAIL")]
        public ORM_O01_ORDER_DETAIL OrderDetail { get; set; }

        /// <summary>
        ///     Gets or sets the Clinical Trial Identification .
        /// </summary>
        /// <value>
        ///     The ClinicalTrialIdentification.
        /// </value>
        [HL7Property()]
        public ClinicalTrialSegment CTI { get; set; }

        /// <summary>
        ///     Gets or sets the Billing Segment.
        /// </summary>
        /// <value>
        ///     The BillingSegment.
        /// </value>
        [HL7Property()]
        public BillingSegment BLG { get; set; }
    }
}
