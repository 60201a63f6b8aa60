using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Net.Mime;
using System.Text;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Common.Cases;
using MIVITIX.Core.BusinessLogic.Services.Common.Cases;
using MIVITIX.Core.BusinessLogic.Services.LabManagement;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;

namespace App.Billing
{
    /// <summary>
    /// Builds and sends the notification mail of a case (new, updated, auto-matched payment) to its assignee:
    /// the subject names the notification and the case, the HTML body lists the case's data and internal comments.
    /// </summary>
    internal static class CaseMailBuilder
    {
        public static string CreateMailSubject(CaseDTO caseDto, CaseNotificationType notificationType)
        {
            return string.Format("{0} {1} ({2}): {3}", LIS.Properties.Resources.Case, caseDto.Code,
                EnumHelper.ValueToString(notificationType, true), caseDto.Subject);
        }

        /// <summary>
        /// The comments shown are those of <paramref name="comments"/> (the editor's current internal comments)
        /// when it carries any, else the case's own.
        /// </summary>
        public static Task<AlternateView> CreateMailBody(CaseDTO caseDto, CaseNotificationType notificationType, CaseDTO comments)
        {
            return Task.Run(() =>
            {
                var html = new StringBuilder();
                html.Append("<html><body>");
                html.AppendFormat("<h3>{0}</h3>", WebUtility.HtmlEncode(CreateMailSubject(caseDto, notificationType)));
                html.Append("<table>");
                AppendRow(html, nameof(CaseDTO.Code), caseDto.Code);
                AppendRow(html, nameof(CaseDTO.Subject), caseDto.Subject);
                AppendRow(html, nameof(CaseDTO.Status), EnumHelper.ValueToString(caseDto.Status, true));
                AppendRow(html, nameof(CaseDTO.Priority), EnumHelper.ValueToString(caseDto.Priority, true));
                AppendRow(html, nameof(CaseDTO.ClientName), caseDto.ClientName);
                AppendRow(html, nameof(CaseDTO.CallerName), caseDto.CallerName);
                AppendRow(html, nameof(CaseDTO.CreatedByName), caseDto.CreatedByName);
                AppendRow(html, nameof(CaseDTO.CreationDate), caseDto.CreationDateLocal.ToString());
                AppendRow(html, nameof(CaseDTO.UpdatedDate), caseDto.UpdatedDateLocal.ToString());
                html.Append("</table>");
                html.AppendFormat("<p>{0}</p>", WebUtility.HtmlEncode(caseDto.Description ?? string.Empty));

                var internalComments = comments?.InternalComments != null && comments.InternalComments.Any()
                    ? comments.InternalComments
                    : caseDto.InternalComments;
                if (internalComments != null && internalComments.Any())
                {
                    html.Append("<ul>");
                    foreach (var comment in internalComments.OrderBy(c => c.Date))
                    {
                        html.AppendFormat("<li>{0} {1}: {2}</li>", comment.Date.ToLocalTime(),
                            WebUtility.HtmlEncode(comment.EmployeeName ?? comment.OtherUser ?? string.Empty),
                            WebUtility.HtmlEncode(comment.Text ?? string.Empty));
                    }
                    html.Append("</ul>");
                }

                html.Append("</body></html>");
                return AlternateView.CreateAlternateViewFromString(html.ToString(), Encoding.UTF8, MediaTypeNames.Text.Html);
            });
        }

        /// <summary>
        /// Sends the case's notification to the e-mail of its assignee; with no e-mail on file an info entry is
        /// logged and no mail is sent (as CaseEditForm.SendCaseNotificationAsync does).
        /// </summary>
        public static async Task SendNotificationMail(int caseId, CaseNotificationType notificationType)
        {
            CaseDTO caseDto;
            using (ICaseService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CaseService>())
            {
                caseDto = await Task.Run(() => service.GetCaseById(caseId));
            }

            if (caseDto == null)
            {
                return;
            }

            string email;
            using (var employees = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<EmployeeService>())
            {
                email = await Task.Run(() => employees.GetAllEntities().Where(o => o.Id == caseDto.AssigneeId).Select(o => o.Email).FirstOrDefault());
            }

            if (string.IsNullOrEmpty(email))
            {
                LISLogger.WriteInfoLog(LIS.Properties.Resources.CaseSendMailFailed);
                return;
            }

            var body = await CreateMailBody(caseDto, notificationType, null);
            MailHelper.SendEmail(email, CreateMailSubject(caseDto, notificationType), string.Empty, body, null);
        }

        private static void AppendRow(StringBuilder html, string caption, string value)
        {
            html.AppendFormat("<tr><td><b>{0}</b></td><td>{1}</td></tr>", caption, WebUtility.HtmlEncode(value ?? string.Empty));
        }
    }
}
