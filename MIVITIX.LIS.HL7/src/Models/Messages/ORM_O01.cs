using System.Collections.Generic;
using MIVITIX.LIS.HL7.Attributes;
using MIVITIX.LIS.HL7.Models.Groups;
using MIVITIX.LIS.HL7.Models.Segments;

namespace MIVITIX.LIS.HL7.Models.Messages
{
    /// <summary>
    /// Order message. Unlike the acknowledgement and result group constructors, nothing is
    /// initialised here, so Patient, Orders and Notes start as null.
    /// </summary>
    public class ORM_O01 : Message
    {
        public ORM_O01(string version)
            : base(version)
        {
        }

        /// <summary>
        ///     Gets or sets the patient.
        /// </summary>
        /// <value>
        ///     The patient.
        /// </value>
        [HL7Property(MemberName = "PATIENT")]
        public ORM_O01_PATIENT Patient { get; set; }

        /// <summary>
        ///     Gets or sets the orders.
        /// </summary>
        /// <value>
        ///     The orders.
        /// </value>
        [HL7Property(MemberName = "GetORDER")]
        public IList<ORM_O01_ORDER> Orders { get; set; }

        /// <summary>
        ///     Gets or sets the notes.
        /// </summary>
        /// <value>
        ///     The notes.
        /// </value>
        [HL7Property(MemberName = "GetNTE")]
        public IList<NTE> Notes { get; set; }
    }
}
