/*
 * Message actions with implicit values, so Send is 0 and is the default.
 */
namespace MIVITIX.LIS.Messaging.Enums
{
    public enum MessageAction
    {
        Send,
        Publish
    }
}
