/*
 * Holds an extended address as five string properties marked for HL7 mapping. Street, State and
 * ZipCode carry a MemberName that differs from the property name.
 */
using MIVITIX.LIS.HL7.Attributes;

namespace MIVITIX.LIS.HL7.Models.Types
{
  public class ExtendedAddress : AbstractType
  {
    public ExtendedAddress()
    {
    }

    [HL7Property(MemberName = "StreetAddress")]
    public string Street { get; set; }

    [HL7Property] public string City { get; set; }

    [HL7Property(MemberName = "StateOrProvince")]
    public string State { get; set; }

    [HL7Property(MemberName = "ZipOrPostalCode")]
    public string ZipCode { get; set; }

    [HL7Property] public string Country { get; set; }
  }
}
