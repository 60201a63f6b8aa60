/*
 * Defines an IN2 segment with no fields beyond its Segment base.
 */
namespace MIVITIX.LIS.HL7.Models.Segments
{
    public class IN2 : Segment
    {
        public IN2() : base()
        {
        }
    }
}
