using System.Collections.Generic;
using MIVITIX.LIS.HL7.Attributes;
using MIVITIX.LIS.HL7.Models.Segments;

namespace MIVITIX.LIS.HL7.Models.Groups
{
    /// <summary>
    /// Observation inside an order detail: one OBX with its notes. Nothing is initialised, so both
    /// start as null.
    /// </summary>
    public class ORM_O01_OBSERVATION
    {
        /// <summary>
        ///     Gets or sets the observation / result segment.
        /// </summary>
        /// <value>
        ///     The OBX.
        /// </value>
        [HL7Property()]
        public OBX OBX { get; set; }

        /// <summary>
        ///     Gets or sets the notes and comments.
        /// </summary>
        /// <value>
        ///     The NotesAndComments.
        /// </value>
        [HL7Property(MemberName = "GetNTE")]
        public IList<NTE> Notes { get; set; }
    }
}
