/*
 * Segment type that declares no properties beyond its Segment base.
 */
using MIVITIX.LIS.HL7.Attributes;
using MIVITIX.LIS.HL7.Models.Types;

namespace MIVITIX.LIS.HL7.Models.Segments
{
    public class ClinicalTrialSegment : Segment
    {
    }
}
