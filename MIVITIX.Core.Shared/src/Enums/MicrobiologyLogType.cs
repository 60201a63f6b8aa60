/*
 * Log kinds for microbiology results, numbered 0 to 6 in order. Final (2) and FinalResult (5) are
 * separate values.
 */
namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Normal is 0, the default.
    /// </summary>
    public enum MicrobiologyLogType
    {
        Normal = 0,
        Preliminary = 1,
        Final = 2,
        AmendedFinalResult = 3,
        AmendedPreliminaryResult = 4,
        FinalResult = 5,
        PreliminaryResult = 6
    }
}
