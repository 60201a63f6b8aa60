/*
 * Numeric primitive; both constructors pass the raw string to AbstractPrimitive.
 */
namespace MIVITIX.LIS.HL7.Models.Types
{
  public class NumericValue : AbstractPrimitive
  {
    public NumericValue() : base(null)
    {
    }

    /// <summary>
    /// Called with no arguments, the parameterless constructor is chosen instead.
    /// </summary>
    public NumericValue(string value = null) : base(value)
    {
    }
  }
}
