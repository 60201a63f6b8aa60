/*
 * Builds HTML-style email bodies by loading a template as UTF-8 bytes from EmailTemplates,
 * decoding it, and rendering it with RazorEngine's Razor.Parse against an anonymous model whose
 * property names the template must match. Each Build method selects one template and shapes its
 * own model, and returns an empty string instead of rendering when the template bytes are null.
 * BuildReportRuleMessageBody sits in front of two of them and routes an untyped collection by
 * element type. No state is kept between calls, so methods can be called in any order.
 */
using Billing;
using MIVITIX.LIS.Messaging.Email.Render.Enums;
using MIVITIX.LIS.Messaging.Email.Render.ViewModel;
using RazorEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MIVITIX.LIS.Messaging.Email.Render
{
    /// <summary>
    /// Holds no fields; the constructor and Dispose do nothing, so an instance can be reused or
    /// created per message.
    /// </summary>
    public class EmailRender : IEmailRender, IDisposable
    {
        public EmailRender()
        {
        }

        /// <summary>
        /// Report rule items win over invoices: with 2 ReportRuleViewModel and 3 InvoiceViewModel
        /// items, only the 2 report rules are rendered and the invoices are dropped. OfType also
        /// skips nulls and any other element types. If neither type is present, the result is "".
        /// The baseUrl argument only reaches the invoice template, and attention only reaches the
        /// report rule template.
        /// </summary>
        public string BuildReportRuleMessageBody(
          IEnumerable items,
          string header,
          string baseUrl,
          AttentionViewModel attention = null)
        {
            List<ReportRuleViewModel> reportRuleItems = items.OfType<ReportRuleViewModel>().ToList();
            if (reportRuleItems.Count > 0)
                return this.BuildReportRuleMessageBodyForOrders(reportRuleItems, header, attention);
            // Reached only when no report rule items were found.
            List<InvoiceViewModel> invoiceItems = items.OfType<InvoiceViewModel>().ToList();
            return invoiceItems.Count > 0 ? this.BuildMessageBodyForInvoices(invoiceItems, header, baseUrl) : "";
        }

        public string BuildReportRuleMessageBodyForOrders(
          IEnumerable<ReportRuleViewModel> orders,
          string header,
          AttentionViewModel attention = null)
        {
            // A null template yields "" rather than an exception, so callers cannot tell a missing
            // template from an empty render.
            byte[] messageBodyForOrders = EmailTemplates.ReportRuleBody;
            return messageBodyForOrders != null ? Razor.Parse(Encoding.UTF8.GetString(messageBodyForOrders), new
            {
                Items = orders,
                Header = header,
                Attention = attention
            }) : "";
        }

        public string BuildMessageBodyForInvoices(
          IEnumerable<InvoiceViewModel> invoices,
          string header,
          string baseUrl)
        {
            byte[] messageBodyForInvoices = EmailTemplates.InvoicesBody;
            return messageBodyForInvoices != null ? Razor.Parse(Encoding.UTF8.GetString(messageBodyForInvoices), new
            {
                Invoices = invoices,
                Header = header,
                BaseUrl = baseUrl
            }) : "";
        }

        public string BuildRequisitionNotificationMessageBody(
          IEnumerable<RequisitionViewModel> requisitions,
          string header)
        {
            byte[] bytes = EmailTemplates.RequisitionNotificationBody;
            return bytes != null ? Razor.Parse(Encoding.UTF8.GetString(bytes), new
            {
                Requisitions = requisitions,
                Header = header
            }) : "";
        }

        public string BuildRequisitionStatMessageBody(
          IEnumerable<RequisitionViewModel> requisitions,
          string header)
        {
            byte[] bytes = EmailTemplates.RequisitionStatBody;
            return bytes != null ? Razor.Parse(Encoding.UTF8.GetString(bytes), new
            {
                Requisitions = requisitions,
                Header = header
            }) : "";
        }

        public string BuildStandingOrderRequestMessageBody(
          int count,
          string standingOrderLink,
          string deployment)
        {
            byte[] bytes = EmailTemplates.StandingOrderNotificationBody;
            if (bytes == null)
                return "";
            string str = Encoding.UTF8.GetString(bytes);
            // For deployment "lab1" this gives "?labId=lab1&utmSource=email". A null or empty
            // deployment gives "". The result goes to the template as LabId.
            string labId = string.IsNullOrEmpty(deployment) ? "" : "?labId=" + deployment + "&utmSource=email";
            return Razor.Parse(str, new
            {
                Count = count,
                StandingOrderLink = standingOrderLink,
                LabId = labId
            });
        }

        public string BuildCaseNotificationBody(
          CaseViewModel @case,
          CaseNotificationTypeAction action,
          string user)
        {
            // @case and its InternalComments must both be non-null. The Count call enumerates
            // InternalComments and throws on null, and the template gets this computed count, not
            // CaseViewModel.Count. The action enum's member name is lowercased before it is
            // passed.
            byte[] bytes = EmailTemplates.CaseNotificationBody;
            return bytes != null ? Razor.Parse(Encoding.UTF8.GetString(bytes), new
            {
                Code = @case.Code,
                Priority = @case.Priority,
                Status = @case.Status,
                CreatedBy = @case.CreatedBy,
                Assignee = @case.Assignee,
                Subject = @case.Subject,
                Description = @case.Description,
                Action = action.ToString().ToLower(),
                User = user,
                Comments = @case.InternalComments,
                Count = @case.InternalComments.Count<CaseInternalCommentViewModel>()
            }) : "";
        }

        public string BuildLISOnlineSendingNotificationEmailBody(
          LISOnlineSendingViewModel transmission,
          IEnumerable<ReportRuleViewModel> orders,
          string labName)
        {
            // transmission must be non-null. The model member labName is lowercase, unlike the
            // others, so the template must use that exact casing.
            byte[] onlineSendingEmailBody = EmailTemplates.LISOnlineSendingNotificationBody;
            return onlineSendingEmailBody != null ? Razor.Parse(Encoding.UTF8.GetString(onlineSendingEmailBody), new
            {
                Name = transmission.FullName,
                Destination = transmission.Destination,
                Success = transmission.Success,
                Status = transmission.ExtendedStatus,
                Items = orders,
                labName = labName,
                Date = transmission.CreationDate,
                Time = transmission.CreationTime
            }) : "";
        }

        public string BuildOnlinePaymentProcessedNotificationBody(
          OnlinePaymentViewModel onlinePayment,
          string labName)
        {
            // The labName parameter is rendered, not onlinePayment.LabName.
            byte[] bytes = EmailTemplates.OnlinePaymentProcessedNotificationBody;
            return bytes != null ? Razor.Parse(Encoding.UTF8.GetString(bytes), new
            {
                Name = onlinePayment.Name,
                OnlinePaymentNumber = onlinePayment.OnlinePaymentNumber,
                OriginalPayment = onlinePayment.OriginalPayment,
                CreditCardType = onlinePayment.CreditCardType,
                CreditCardNumber = onlinePayment.CreditCardNumber,
                LabName = labName
            }) : "";
        }

        /// <summary>
        /// Releases nothing because the class holds no resources.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
