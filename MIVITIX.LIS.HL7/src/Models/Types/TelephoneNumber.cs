/*
 * Telephone number primitive; the number is kept as a raw string.
 */
namespace MIVITIX.LIS.HL7.Models.Types
{
  public class TelephoneNumber : AbstractPrimitive
  {
    public TelephoneNumber() : base(null)
    {
    }

    public TelephoneNumber(string value = null) : base(value)
    {
    }
  }
}
