/*
 * Response group that nests one patient and a list of order observations, both created by the
 * constructor, the list empty. Binding looks them up as "PATIENT" and "GetORDER_OBSERVATION".
 */
using System.Collections.Generic;
using MIVITIX.LIS.HL7.Attributes;
using MIVITIX.LIS.HL7.Models.Segments;

namespace MIVITIX.LIS.HL7.Models.Groups
{
    public class ORU_R01_RESPONSE
    {
        public ORU_R01_RESPONSE()
        {
            Patient = new ORU_R01_PATIENT();
            OrderObservations = new List<ORU_R01_ORDER_OBSERVATION>();
        }

        [HL7Property(MemberName = "PATIENT")]
        public ORU_R01_PATIENT Patient { set; get; }

        [HL7Property(MemberName = "GetORDER_OBSERVATION")]
        public IList<ORU_R01_ORDER_OBSERVATION> OrderObservations { set; get; }
    }
}
