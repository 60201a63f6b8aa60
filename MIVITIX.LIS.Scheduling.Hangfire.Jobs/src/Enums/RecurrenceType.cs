/*
 * Three recurrence periods numbered 0 to 2; Daily is the default value.
 */
namespace MIVITIX.LIS.Scheduling.Hangfire.Jobs.Enums
{
    public enum RecurrenceType
    {
        Daily,
        Weekly,
        Monthly
    }
}
