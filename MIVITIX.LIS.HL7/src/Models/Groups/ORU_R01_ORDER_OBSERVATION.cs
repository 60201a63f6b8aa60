using System.Collections.Generic;
using MIVITIX.LIS.HL7.Attributes;
using MIVITIX.LIS.HL7.Models.Segments;

namespace MIVITIX.LIS.HL7.Models.Groups
{
    /// <summary>
    /// Order observation in a result message: common order, request, observations and notes.
    /// </summary>
    public class ORU_R01_ORDER_OBSERVATION
    {
        /// <summary>
        /// Every member is created here, so new instances start with empty segments and empty lists
        /// instead of nulls. Code that tests for null to detect missing data will not see a missing
        /// ORC or OBR in a new instance.
        /// </summary>
        public ORU_R01_ORDER_OBSERVATION()
        {
            ORC = new ORC();
            OBR = new OBR();
            Observations = new List<ORU_R01_OBSERVATION>();
            Notes = new List<NTE>();
        }

        /// <summary>
        ///     Gets or sets the common orders segment.
        /// </summary>
        /// <value>
        ///     The ORC.
        /// </value>
        [HL7Property()]
        public ORC ORC { get; set; }

        /// <summary>
        ///     Gets or sets the observation requests segment.
        /// </summary>
        /// <value>
        ///     The OBR.
        /// </value>
        [HL7Property()]
        public OBR OBR { get; set; }

        /// <summary>
        ///     Gets or sets the observations.
        /// </summary>
        /// <value>
        ///     The ResponseOrderObservationResults.
        /// </value>
        [HL7Property(MemberName = "GetOBSERVATION")]
        public IList<ORU_R01_OBSERVATION> Observations { get; set; }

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
