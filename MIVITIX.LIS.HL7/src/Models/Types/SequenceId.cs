/*
 * Sequence identifier primitive whose constructor passes null to AbstractPrimitive.
 */
namespace MIVITIX.LIS.HL7.Models.Types
{
  public class SequenceId : AbstractPrimitive
  {
    public SequenceId() : base(null)
    {
    }
  }
}
