/*
 * Job states 0 to 4. Locked aliases Running (1), so the two compare equal.
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum JobStatus
    {
        Pending = 0,
        Running = 1,
        Failed = 2,
        Canceled = 3,
        Completed = 4,
        Locked = Running
    }
}
