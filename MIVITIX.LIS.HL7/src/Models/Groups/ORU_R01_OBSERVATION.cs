using System.Collections.Generic;
using MIVITIX.LIS.HL7.Attributes;
using MIVITIX.LIS.HL7.Models.Segments;

namespace MIVITIX.LIS.HL7.Models.Groups
{
    /// <summary>
    /// Result observation: one OBX with its notes.
    /// </summary>
    public class ORU_R01_OBSERVATION
    {
        /// <summary>
        /// Unlike the order message groups, this group starts with an empty OBX and an empty notes
        /// list, so callers can fill them without null checks.
        /// </summary>
        public ORU_R01_OBSERVATION()
        {
            OBX = new OBX();
            Notes = new List<NTE>();
        }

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
