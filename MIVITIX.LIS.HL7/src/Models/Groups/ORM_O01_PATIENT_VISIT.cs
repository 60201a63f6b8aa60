using MIVITIX.LIS.HL7.Models.Segments;
using MIVITIX.LIS.HL7.Attributes;

namespace MIVITIX.LIS.HL7.Models.Groups
{
    /// <summary>
    /// Visit group of the patient section, holding the visit segment and its additional
    /// information; both start as null.
    /// </summary>
    public class ORM_O01_PATIENT_VISIT
    {
        /// <summary>
        ///     Gets or sets the patient visit segment.
        /// </summary>
        /// <value>
        ///     The PV1.
        /// </value>
        [HL7Property()]
        public PV1 PV1 { get; set; }

        /// <summary>
        ///     Gets or sets the Patient Visit - additional information.
        /// </summary>
        /// <value>
        ///     The PV2.
        /// </value>
        [HL7Property()]
        public PV2 PV2 { get; set; }
    }
}
