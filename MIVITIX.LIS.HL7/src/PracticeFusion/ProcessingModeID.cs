/*
 * Lists processing mode codes A, R and I, plus a NotPresent member.
 */
namespace MIVITIX.LIS.HL7.PracticeFusion
{
    public enum ProcessingModeID
    {
        A,
        R,
        I,
        NotPresent
    }
}
