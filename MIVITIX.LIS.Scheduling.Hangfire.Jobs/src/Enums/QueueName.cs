/*
 * Two queue names, implicitly numbered, so Orders is 0 and Requisitions is 1.
 */
namespace MIVITIX.LIS.Scheduling.Hangfire.Jobs.Enums
{
    public enum QueueName
    {
        Orders,
        Requisitions
    }
}
