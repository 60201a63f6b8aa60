/*
 * Case states: Open and Closed take implicit values 0 and 1, and the rest are explicit, 2 to 6.
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum CaseStatus
    {
        Open,
        Closed,
        Active = 2,
        Close = 3,
        Happend = 4,
        New = 5,
        Scheduled = 6
    }
}
