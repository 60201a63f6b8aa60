/*
 * Text primitive whose constructor passes null to AbstractPrimitive.
 */
namespace MIVITIX.LIS.HL7.Models.Types
{
  public class TextData : AbstractPrimitive
  {
    public TextData() : base(null)
    {
    }
  }
}
