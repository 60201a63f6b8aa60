/*
 * Mail sending back end: Smtp (0), GoogleApi (1) or Outlook (2).
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum MailSenderType
    {
        Smtp = 0,
        GoogleApi = 1,
        Outlook = 2
    }
}
