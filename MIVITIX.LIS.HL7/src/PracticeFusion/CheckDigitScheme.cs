/*
 * Lists check digit scheme codes, each member named exactly as its code.
 */
namespace MIVITIX.LIS.HL7.PracticeFusion
{
    public enum CheckDigitScheme
    {
        M10,
        M11,
        ISO,
        NPI
    }
}
