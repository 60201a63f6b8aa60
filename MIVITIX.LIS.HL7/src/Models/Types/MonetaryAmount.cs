/*
 * Pairs a numeric quantity with a coded denomination; both start null.
 */
using MIVITIX.LIS.HL7.Attributes;

namespace MIVITIX.LIS.HL7.Models.Types
{
  public class MonetaryAmount
  {
    public MonetaryAmount()
    {
    }

    [HL7Property] public NumericValue Quantity { get; set; }

    [HL7Property] public CodeIdentifier Denomination { get; set; }
  }
}
