using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using MIVITIX.LIS.Messaging.Email.Render;
using MIVITIX.LIS.Messaging.Email.Render.Enums;
using MIVITIX.LIS.Messaging.Email.Render.ViewModel;
using Xunit;

namespace MIVITIX.LIS.Messaging.Email.Render.Tests
{
    public class EmailRenderTests
    {
        private static readonly ReportRuleViewModel Order =
            new ReportRuleViewModel { Code = "ORD-1", Patient = "Doe & Son", BirthDay = "01/02/1980" };

        [Fact]
        public void OrdersBodyShowsHeaderAttentionAndEachOrderEncoded()
        {
            using (var render = new EmailRender())
            {
                string body = render.BuildReportRuleMessageBodyForOrders(new[] { Order }, "Results ready",
                    new AttentionViewModel { Attention = "Dr. Smith", Comment = "Urgent" });

                Assert.Contains("<p>Results ready</p>", body);
                Assert.Contains("Dr. Smith", body);
                Assert.Contains("<td>ORD-1</td><td>Doe &amp; Son</td><td>01/02/1980</td>", body);
            }
        }

        [Fact]
        public void ReportRuleBodyPicksOrdersOverInvoicesAndIsEmptyWithNeither()
        {
            using (var render = new EmailRender())
            {
                var invoice = new InvoiceViewModel { Code = "INV-7", Date = new DateTime(2024, 1, 2), Price = 5m, SecretCode = "s3" };

                string orders = render.BuildReportRuleMessageBody(new object[] { invoice, Order }, "H", "http://127.0.0.1/i/");
                string invoices = render.BuildReportRuleMessageBody(new object[] { invoice }, "H", "http://127.0.0.1/i/");

                Assert.Contains("ORD-1", orders);
                Assert.DoesNotContain("INV-7", orders);
                Assert.Contains("<a href=\"http://127.0.0.1/i/s3\">INV-7</a>", invoices);
                Assert.Equal("", render.BuildReportRuleMessageBody(new object[] { "x" }, "H", "u"));
            }
        }

        [Fact]
        public void StandingOrderLinkCarriesLabIdOnlyWithDeployment()
        {
            using (var render = new EmailRender())
            {
                Assert.Contains("href=\"http://127.0.0.1/so?labId=7&amp;utmSource=email\"",
                    render.BuildStandingOrderRequestMessageBody(3, "http://127.0.0.1/so", "7"));
                Assert.Contains("href=\"http://127.0.0.1/so\"",
                    render.BuildStandingOrderRequestMessageBody(3, "http://127.0.0.1/so", null));
            }
        }

        [Fact]
        public void CaseBodyShowsActionAndCountsComments()
        {
            using (var render = new EmailRender())
            {
                var @case = new CaseViewModel
                {
                    Code = "C-9",
                    InternalComments = new List<CaseInternalCommentViewModel>
                    {
                        new CaseInternalCommentViewModel { Text = "checked", UserFullName = "Ann", DateAndTime = "today" }
                    }
                };

                string body = render.BuildCaseNotificationBody(@case, CaseNotificationTypeAction.Updated, "Bob");

                Assert.Contains("Case C-9 was updated by Bob.", body);
                Assert.Contains("Comments (1)", body);
                Assert.Contains("Ann: checked", body);
            }
        }
    }
}
