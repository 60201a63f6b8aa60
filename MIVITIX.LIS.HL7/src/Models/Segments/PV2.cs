/*
 * Declares a PV2 segment that adds no properties to Segment.
 */
using MIVITIX.LIS.HL7.Attributes;


namespace MIVITIX.LIS.HL7.Models.Segments
{
    public class PV2 : Segment
    {
        public PV2()
        {
            
        }
    }
}
