/*
 * Declares the renderer that turns message data, mostly view model collections plus a header
 * string, into email body strings. It extends IDisposable, so code holding an implementation
 * should dispose it when finished.
 */
using System.Collections;
using System.Collections.Generic;
using MIVITIX.LIS.Messaging.Email.Render.Enums;
using MIVITIX.LIS.Messaging.Email.Render.ViewModel;

namespace MIVITIX.LIS.Messaging.Email.Render
{
    public interface IEmailRender : System.IDisposable
    {
        /// <summary>
        /// The untyped IEnumerable means item element types are not checked at compile time.
        /// Attention is null when omitted.
        /// </summary>
        string BuildReportRuleMessageBody(IEnumerable items, string header, string baseUrl,
            AttentionViewModel attention = null);

        string BuildReportRuleMessageBodyForOrders(IEnumerable<ReportRuleViewModel> orders, string header,
            AttentionViewModel attention = null);

        string BuildMessageBodyForInvoices(IEnumerable<InvoiceViewModel> invoices, string header, string baseUrl);

        string BuildRequisitionNotificationMessageBody(IEnumerable<RequisitionViewModel> requisitions, string header);

        string BuildRequisitionStatMessageBody(IEnumerable<RequisitionViewModel> requisitions, string header);

        /// <summary>
        /// Count, link and deployment come in as separate arguments rather than as one model
        /// object.
        /// </summary>
        string BuildStandingOrderRequestMessageBody(int count, string standingOrderLink, string deployment);

        string BuildCaseNotificationBody(CaseViewModel @case, CaseNotificationTypeAction action, string user);

        string BuildLISOnlineSendingNotificationEmailBody(LISOnlineSendingViewModel notification,
            IEnumerable<ReportRuleViewModel> orders, string labName);

        string BuildOnlinePaymentProcessedNotificationBody(OnlinePaymentViewModel onlinePayment, string labName);
    }
}
