/*
 * Time unit selector: Hours (0) or Minutes (1).
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum HoursMinutes
    {
        Hours=0,
        Minutes=1

    }
}
