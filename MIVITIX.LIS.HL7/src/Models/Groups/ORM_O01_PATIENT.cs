using System.Collections.Generic;
using MIVITIX.LIS.HL7.Models.Segments;
using MIVITIX.LIS.HL7.Attributes;

namespace MIVITIX.LIS.HL7.Models.Groups
{
    /// <summary>
    /// Patient group of an order message: identification, demographics, guarantor, visit,
    /// allergies, insurance and notes. Every member starts as null.
    /// </summary>
    public class ORM_O01_PATIENT
    {
        /// <summary>
        ///     Gets or sets the patient identification segment.
        /// </summary>
        /// <value>
        ///     The PID.
        /// </value>
        [HL7Property()]
        public PID PID { get; set; }

        /// <summary>
        ///     Gets or sets the patient additional demographic.
        /// </summary>
        /// <value>
        ///     The PD1.
        /// </value>
        [HL7Property()]
        public PD1 PD1 { get; set; }

        /// <summary>
        ///     Gets or sets the guarantor.
        /// </summary>
        /// <value>
        ///     The GT1.
        /// </value>
        [HL7Property()]
        public GuarantorSegment GT1 { get; set; }

        /// <summary>
        ///     Gets or sets the patient visit.
        /// </summary>
        /// <value>
        ///     The PatientVisit.
        /// </value>
        [HL7Property(MemberName = "PATIENT_VISIT")]
        public ORM_O01_PATIENT_VISIT Visit { get; set; }

        /// <summary>
        ///     Gets or sets the allergies.
        /// </summary>
        /// <value>
        ///     The AL1.
        /// </value>
        [HL7Property(MemberName = "GetAL1")]
        public IList<AllergySegment> Allergies { get; set; }
        
        /// <summary>
        ///     Gets or sets the insurances.
        /// </summary>
        /// <value>
        ///     The INSURANCE.
        /// </value>
        [HL7Property(MemberName = "GetINSURANCE")]
        public IList<ORM_O01_INSURANCE> Insurances { get; set; }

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
