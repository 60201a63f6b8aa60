/*
 * Holds a structured numeric value as four strings, a comparator, two numbers and a separator or
 * suffix, without parsing any of them.
 */
using MIVITIX.LIS.HL7.Attributes;

namespace MIVITIX.LIS.HL7.Models.Types
{
  public class StructuredNumeric : AbstractType
  {
    public StructuredNumeric()
    {
    }

    [HL7Property] public string Comparator { get; set; }

    [HL7Property] public string Num1 { get; set; }

    [HL7Property] public string Num2 { get; set; }

    [HL7Property] public string SeparatorOrSuffix { get; set; }
  }
}
