/*
 * Two host kinds; Local is 0, so a default HostType means Local.
 */
namespace MIVITIX.LIS.Scheduling.Hangfire.Jobs.Enums
{
    public enum HostType
    {
        Local,
        Remote
    }
}
