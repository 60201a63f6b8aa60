/*
 * Lists acknowledgement codes, each enum member named exactly as its code.
 */
namespace MIVITIX.LIS.HL7.Models.Enums
{
    public enum AcknowlegmentCode
    {
        AA,
        AE,
        AR,
        CA,
        CE,
        CR
    }
}
