/*
 * Recurrence periods with implicit values, so Daily is 0 and is the default.
 */
namespace MIVITIX.LIS.Messaging.Enums
{
    public enum RecurrenceType
    {
        Daily,
        Weekly,
        Monthly
    }
}
