/*
 * Lists result status codes as single-letter members named by the codes.
 */
namespace MIVITIX.LIS.HL7.PracticeFusion
{
    public enum ResultStatus
    {
        O,
        I,
        S,
        A,
        P,
        C,
        R,
        F,
        X,
        Y,
        Z
    }
}
