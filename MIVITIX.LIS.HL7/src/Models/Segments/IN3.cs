/*
 * Defines an IN3 segment with no fields beyond its Segment base.
 */
namespace MIVITIX.LIS.HL7.Models.Segments
{
    public class IN3 : Segment
    {
        public IN3() : base()
        {

        }
    }
}
