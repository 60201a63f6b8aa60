/*
 * Describes where a person is located: point of care, room, bed, facility, status, type, building
 * and floor.
 */
using MIVITIX.LIS.HL7.Attributes;

namespace MIVITIX.LIS.HL7.Models.Types
{
    public class PersonLocation
    {
        public PersonLocation()
        {
            // Only Facility is created up front, so a new location never has a null Facility;
            // every other property starts null.
            Facility = new HierarchicDesignator();
        }

        [HL7Property] public CodeIdentifier PointOfCare { get; set; }

        [HL7Property] public UserDefinedCode Room { get; set; }

        [HL7Property] public UserDefinedCode Bed { get; set; }

        [HL7Property] public HierarchicDesignator Facility { get; set; }

        [HL7Property] public UserDefinedCode LocationStatus { get; set; }

        [HL7Property] public UserDefinedCode PersonLocationType { get; set; }

        [HL7Property] public UserDefinedCode Building { get; set; }

        [HL7Property] public StringData Floor { get; set; }
    }
}
