/*
 * String primitive; both constructors pass the raw string to AbstractPrimitive.
 */
namespace MIVITIX.LIS.HL7.Models.Types
{
  public class StringData : AbstractPrimitive
  {
    public StringData() : base(null)
    {
    }

    public StringData(string value = null) : base(value)
    {
    }
  }
}
