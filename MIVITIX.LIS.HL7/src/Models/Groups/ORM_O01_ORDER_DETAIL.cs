using System.Collections.Generic;
using MIVITIX.LIS.HL7.Models.Segments;
using MIVITIX.LIS.HL7.Attributes;

namespace MIVITIX.LIS.HL7.Models.Groups
{
    /// <summary>
    /// Order detail group: the request segments, notes, diagnoses and observations of one order. No
    /// constructor sets defaults, so every member, the lists included, starts as null.
    /// </summary>
    public class ORM_O01_ORDER_DETAIL
    {
        /// <summary>
        ///     Gets or sets the observation request segment.
        /// </summary>
        /// <value>
        ///     The OBR.
        /// </value>
        [HL7Property()]
        public OBR OBR { get; set; }

        /// <summary>
        ///     Gets or sets the request detail segment.
        /// </summary>
        /// <value>
        ///     The RQD.
        /// </value>
        [HL7Property()]
        public RQD RQD { get; set; }

        /// <summary>
        ///     Gets or sets the request information segment.
        /// </summary>
        /// <value>
        ///     The RQ1.
        /// </value>
        [HL7Property()]
        public RQ1 RQ1 { get; set; }

        /// <summary>
        ///     Gets or sets the pharmacy order segment.
        /// </summary>
        /// <value>
        ///     The RXO.
        /// </value>
        [HL7Property()]
        public RXO RXO { get; set; }

        /// <summary>
        ///     Gets or sets the service order.
        /// </summary>
        /// <value>
        ///     The ODS.
        /// </value>
        [HL7Property()]
        public ODS ODS { get; set; }

        /// <summary>
        ///     Gets or sets the treatment detail.
        /// </summary>
        /// <value>
        ///     The ODT.
        /// </value>
        [HL7Property()]
        public ODT ODT { get; set; }

        /// <summary>
        ///     Gets or sets the notes.
        /// </summary>
        /// <value>
        ///     The NTE.
        /// </value>
        [HL7Property(MemberName = "GetNTE")]
        public IList<NTE> Notes { get; set; }

        /// <summary>
        ///     Gets or sets the diagnosis.
        /// </summary>
        /// <value>
        ///     The DG1.
        /// </value>
        [HL7Property(MemberName = "GetDG1")]
        public IList<DiagnosisSegment> Diagnosis { get; set; }
        
        /// <summary>
        ///     Gets or sets the observations.
        /// </summary>
        /// <value>
        ///     The OBSERVATION.
        /// </value>
        [HL7Property(MemberName = "GetOBSERVATION")]
        public IList<ORM_O01_OBSERVATION> Observations { get; set; }
    }
}
