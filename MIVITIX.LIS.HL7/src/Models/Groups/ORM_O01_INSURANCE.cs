using MIVITIX.LIS.HL7.Attributes;
using MIVITIX.LIS.HL7.Models.Segments;

namespace MIVITIX.LIS.HL7.Models.Groups
{
    /// <summary>
    /// Insurance group of an order message, holding the three insurance segments; all of them start
    /// as null.
    /// </summary>
    public class ORM_O01_INSURANCE
    {
        /// <summary>
        ///     Gets or sets the Insurance segment.
        /// </summary>
        /// <value>
        ///     The Insurance segment.
        /// </value>
        [HL7Property()]
        public IN1 IN1 { get; set; }

        /// <summary>
        ///     Gets or sets the Insurance Information segment.
        /// </summary>
        /// <value>
        ///     The Insurance Information segment.
        /// </value>
        [HL7Property()]
        public IN2 IN2 { get; set; }

        /// <summary>
        ///     Gets or sets the Insurance Certification segment.
        /// </summary>
        /// <value>
        ///     The Insurance Certification segment.
        /// </value>
        [HL7Property()]
        public IN3 IN3 { get; set; }
    }
}
