/*
 * Sends mail through the Gmail API using a stored service-account credential. SendErrorReport
 * builds a report body with time, machine, login and version details, attaches today's log file
 * when it exists, retrying the attach, and passes the message to SendViaGmail. SendEmail does the
 * same for caller-supplied content with an optional view and attachment. SendViaGmail converts the
 * System.Net.Mail message to MIME, uploads it as a draft for the impersonated user and then sends
 * that draft. Exceptions there are logged and not rethrown, and both public methods discard its
 * true or false result.
 */
using MimeKit;
using MimeKit.Text;
using MIVITIX.LIS.Logging.NLog;
using LIS.Properties;
using LIS.Services.Setting;
using System;
using System.IO;
using System.Net.Mail;
using System.Reflection;
using System.Windows.Forms;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Services;
using Google.Apis.Gmail.v1;
using Google.Apis.Gmail.v1.Data;

namespace App.Billing
{
    internal static class MailHelper
    {
        public static void SendErrorReport(string subject, string description)
        {
            var message = new System.Net.Mail.MailMessage();
            var attachmentPath = "";
            message.Subject = subject;
            message.Body = $"Date Generated: {System.DateTime.Now}" + Environment.NewLine + "Computer Name: " + Environment.MachineName + Environment.NewLine + "Login Name: " + Environment.UserName + Environment.NewLine + "Application Version: " + Application.ProductVersion + Environment.NewLine + "Description: " + description;
            message.IsBodyHtml = true;
            // Error reports always go to the support address held in the resources.
            message.To.Add(new MailAddress(Resources.SupportEmailAddress));
            var commonAppData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            var assembly = System.Reflection.Assembly.GetExecutingAssembly();
            // The company and title attributes supply the folder names under common application
            // data where the log is looked up.
            var company = GetAssemblyAttribute<AssemblyCompanyAttribute>(assembly);
            var title = GetAssemblyAttribute<AssemblyTitleAttribute>(assembly);
            var today = System.DateTime.Today;
            var logFileName = $"Log{today:yyyyMMdd}.txt";
            // The log path joins the common application data folder with company, title, the logs folder and
            // today's file name, e.g. Log20240105.txt on that date.
            attachmentPath = Path.Combine(commonAppData, company.Company, title.Title, "logs", logFileName);
            // When today's log is absent, the report is sent without an attachment.
            if (File.Exists(attachmentPath))
            {
                try
                {
                    // Creating the Attachment opens the file, so up to five tries are made one
                    // second apart, about four seconds of waiting at most.
                    RetryHelper.Retry(
                    () =>
                    {
                        message.Attachments.Add(new Attachment(attachmentPath));
                    },
                    System.TimeSpan.FromSeconds(1),
                    5);
                }
                catch (System.AggregateException ex)
                {
                    LISLogger.WriteWarningLog(string.Format("Could not copy over log file for email. {0}", ex));
                }
            }
            SendViaGmail(message);
        }
        public static void SendEmail(string to, string subject, string body, AlternateView alternateView = null, Attachment attachment = null)
        {
            var message = new MailMessage
            {
                Subject = subject,
                Body = body,
                IsBodyHtml = true
            };
            message.To.Add(new MailAddress(to));
            if (alternateView != null)
            {
                message.AlternateViews.Add(alternateView);
            }
            if (attachment != null)
            {
                message.Attachments.Add(attachment);
            }

            SendViaGmail(message);
        }

        private static bool SendViaGmail(System.Net.Mail.MailMessage message)
        {
            try
            {
                // The Google service setting must have been saved beforehand; without it the
                // thrown exception is caught below, logged, and false is returned.
                var setting = SettingsStore.LoadSetting<GoogleServiceSetting>();
                if (setting == null)
                {
                    throw new Exception(Resources.GoogleServiceCredentialNotFound);
                }
                var scopes = new[] { GmailService.Scope.GmailSend, GmailService.Scope.GmailCompose };
                // CreateWithUser makes the service account act as setting.Username, so "me" in the
                // requests below means that user.
                ServiceAccountCredential credential =
              GoogleCredential.FromJson(setting.Credentials).CreateScoped(scopes)
                  .CreateWithUser(setting.Username).UnderlyingCredential as ServiceAccountCredential;

                var service = new GmailService(new BaseClientService.Initializer
                {
                    HttpClientInitializer = credential,
                    ApplicationName = "ReBUS eMail Sender",
                });

                var mimeMessage = MimeKit.MimeMessage.CreateFromMailMessage(message);
                var stream = new System.IO.MemoryStream();
                mimeMessage.WriteTo(stream);
                var draft = new Draft();
                // The MIME message's raw RFC 822 bytes are uploaded as the draft's content.
                var request = service.Users.Drafts.Create(draft, "me", stream, "message/rfc822");

                // The draft is sent only after its upload completes; any other status falls
                // through to return false without logging.
                if (request.Upload().Status == Google.Apis.Upload.UploadStatus.Completed)
                {
                    draft = request.ResponseBody;
                    service.Users.Drafts.Send(draft, "me").Execute();
                    return true;
                }
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex);
                return false;
            }
            return false;
        }

        private static string Base64UrlEncode(string input)
        {
            return System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(input)).Replace('+', '-')
                .Replace('/', '_').Replace("=", "");
        }

        public static T GetAssemblyAttribute<T>(System.Reflection.Assembly assembly)
            where T : System.Attribute
        {
            // The inherit flag is true, so attributes from base types count too; the first match
            // is returned, or null when there is none.
            var attributes = assembly.GetCustomAttributes(typeof(T), true);
            if (attributes == null || attributes.Length == 0)
            {
                return null;
            }
            return (T)attributes[0];
        }

        /// <summary>
        /// Runs an action until it succeeds, at most the given number of attempts, waiting the
        /// given delay between attempts. When every attempt fails, the failures are thrown together
        /// as one AggregateException.
        /// </summary>
        private static class RetryHelper
        {
            internal static void Retry(Action action, TimeSpan delay, int attempts)
            {
                var failures = new System.Collections.Generic.List<Exception>();
                // With attempts 5, the action runs up to five times with four sleeps between; with
                // attempts 0 the loop is skipped and an AggregateException with no inner
                // exceptions is thrown.
                for (int attempt = 0; attempt < attempts; attempt++)
                {
                    try
                    {
                        action();
                        return;
                    }
                    catch (Exception ex)
                    {
                        failures.Add(ex);
                    }
                    // No sleep follows the last failed attempt, so the AggregateException is
                    // thrown at once.
                    if (attempt < attempts - 1)
                    {
                        System.Threading.Thread.Sleep(delay);
                    }
                }
                throw new AggregateException(failures);
            }
        }
    }
}
