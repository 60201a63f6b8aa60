/*
 * Two values for the case action passed to BuildCaseNotificationBody.
 */
namespace MIVITIX.LIS.Messaging.Email.Render.Enums
{
    public enum CaseNotificationTypeAction
    {
        Reported,
        Updated
    }
}
