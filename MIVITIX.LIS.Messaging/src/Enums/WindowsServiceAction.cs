/*
 * Service actions with implicit values, so Update is 0 and is the default.
 */
namespace MIVITIX.LIS.Messaging.Enums
{
    public enum WindowsServiceAction
    {
        Update,
        Start,
        Stop,
        Restart
    }
}
