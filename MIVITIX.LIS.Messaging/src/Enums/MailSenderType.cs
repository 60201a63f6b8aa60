/*
 * Mail sender kinds with implicit values, so Smtp is 0 and is the default.
 */
namespace MIVITIX.LIS.Messaging.Enums
{
    public enum MailSenderType
    {
        Smtp,
        GoogleApi
    }
}
