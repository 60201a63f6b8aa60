/*
 * Holds a person's name and identifier details as HL7-mapped properties. It overrides equality so
 * that two instances match by ID number, given name and family name alone. The hash code is built
 * from the same three fields, so equal instances always hash alike and the type works as a
 * dictionary or set key.
 */
using MIVITIX.LIS.HL7.Attributes;

namespace MIVITIX.LIS.HL7.Models.Types
{
  public class ExtendedPersonName : AbstractType
  {
    public ExtendedPersonName()
    {
    }

    [HL7Property(MemberName = "IDNumber")] public string IdNumber { get; set; }

    [HL7Property(MemberName = "GivenName")]
    public string FirstName { get; set; }

    [HL7Property(MemberName = "FamilyName")]
    public string LastName { get; set; }

    [HL7Property(MemberName = "MiddleInitialOrName")]
    public string MiddleName { get; set; }

    [HL7Property(MemberName = "SuffixEgJRorIII")]
    public string Suffix { get; set; }

    [HL7Property(MemberName = "PrefixEgDR")]
    public string Prefix { get; set; }

    [HL7Property(MemberName = "DegreeEgMD")]
    public string Degree { get; set; }

    [HL7Property] public HierarchicDesignator AssigningAuthority { get; set; }

    [HL7Property(MemberName = "AssigningFacilityID")]
    public HierarchicDesignator AssigningFacilityId { get; set; }

    [HL7Property] public CodeIdentifier NameType { get; set; }

    [HL7Property] public StringData IdentifierCheckDigit { get; set; }

    /// <summary>
    /// It is defined to provide users a means for inputting the correct check digit.
    /// </summary>
    [HL7Property]
    public CodeIdentifier CodeIdentifyingTheCheckDigitSchemeEmployed { get; set; }

    [HL7Property] public UserDefinedCode IdentifierTypeCode { get; set; }

    public override bool Equals(object obj)
    {
      // A null argument is never equal to an instance.
      if (obj == null)
        return false;
      
      // The same reference is equal without comparing any fields.
      if (ReferenceEquals(this, obj))
        return true;

      // The type pattern also accepts subclasses of ExtendedPersonName, which are then compared on
      // the same three fields.
      return obj is ExtendedPersonName cn && Equals(cn);
    }

    private bool Equals(ExtendedPersonName other)
    {
      // Static string.Equals compares ordinally and case-sensitively, and treats two nulls as
      // equal. Every other property is ignored, so instances with different prefixes or assigning
      // authorities still compare equal.
      return string.Equals(IdNumber, other.IdNumber) && string.Equals(FirstName, other.FirstName) &&
             string.Equals(LastName, other.LastName);
    }
    
    public override int GetHashCode()
    {
      // Unchecked lets the multiplications wrap on overflow instead of throwing.
      unchecked
      {
        // Null fields hash as 0, so an instance with all three fields null hashes to 0.
        var hashCode = IdNumber != null ? IdNumber.GetHashCode() : 0;
        // Multiplying by 397 before the XOR makes field order matter, so swapping FirstName and
        // LastName usually changes the hash.
        hashCode = (hashCode * 397) ^ (FirstName != null ? FirstName.GetHashCode() : 0);
        hashCode = (hashCode * 397) ^ (LastName != null ? LastName.GetHashCode() : 0);
        
        return hashCode;
      }
    }
  }
}
