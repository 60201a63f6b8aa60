/*
 * Error segment that holds a list of error code and location entries, bound under an explicitly
 * named member.
 */
using System.Collections.Generic;
using MIVITIX.LIS.HL7.Attributes;
using MIVITIX.LIS.HL7.Models.Types;

namespace MIVITIX.LIS.HL7.Models.Segments
{
    public class ERR : Segment
    {
        [HL7Property(MemberName = "GetErrorCodeAndLocation")]
        public IList<ErrorLocation> ErrorCodeAndLocations { get; set; }
    }
}
