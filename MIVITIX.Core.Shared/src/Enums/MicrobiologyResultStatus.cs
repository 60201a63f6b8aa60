/*
 * Microbiology result states 0 to 3, with Pending as the zero default.
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum MicrobiologyResultStatus
    {
        Pending = 0,
        Final = 1,
        Draft = 2,
        Released = 3
    }
}
