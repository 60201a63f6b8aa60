/*
 * Abstract base for HL7 segment models such as RXO. It declares no members.
 */
namespace MIVITIX.LIS.HL7.Models.Segments
{
    public abstract class Segment
    {
        protected Segment()
        {
        }
    }
}
