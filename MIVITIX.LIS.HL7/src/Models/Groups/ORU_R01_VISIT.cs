/*
 * Visit group whose PV1 and PV2 segments are created by the constructor and bound under their own
 * property names.
 */
using MIVITIX.LIS.HL7.Attributes;
using MIVITIX.LIS.HL7.Models.Segments;

namespace MIVITIX.LIS.HL7.Models.Groups
{
    public class ORU_R01_VISIT
    {
        public ORU_R01_VISIT()
        {
            PV1 = new PV1();
            PV2 = new PV2();
        }
        [HL7Property]
        public PV1 PV1 { set; get; }

        [HL7Property]
        public PV2 PV2 { set; get; }
    }
}
