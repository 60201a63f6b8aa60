/*
 * Patient group of the ORU_R01 model: the constructor creates PID, PD1 and Visit but leaves Notes
 * null. Binding looks up Visit and Notes as "VISIT" and "GetNTE".
 */
using System.Collections.Generic;
using MIVITIX.LIS.HL7.Attributes;
using MIVITIX.LIS.HL7.Models.Segments;

namespace MIVITIX.LIS.HL7.Models.Groups
{
    public class ORU_R01_PATIENT
    {
        public ORU_R01_PATIENT()
        {
            PID = new PID();
            PD1 = new PD1();
            Visit = new ORU_R01_VISIT();
        }
        [HL7Property]
        public PID PID { set; get; }

        [HL7Property]
        public PD1 PD1 { set; get; }

        [HL7Property(MemberName = "VISIT")]
        public ORU_R01_VISIT Visit { set; get; }

        [HL7Property(MemberName = "GetNTE")]
        public IList<NTE> Notes { set; get; }
    }
}
