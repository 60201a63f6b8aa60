using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.BuilderExpress;
using MIVITIX.LIS.Reports.Express.DataExpress.Billing;
using Xunit;

namespace MIVITIX.LIS.Reports.Express.Tests
{
    public class InvoicesTests
    {
        // Invoices come from EF as proxies deriving from the entity; InvoiceFactory looks them up by that base type.
        private class LoadedInvoice : InvoiceOrder
        {
        }

        [Fact]
        public void PastDueReportExportsTheInvoicesAmongTheTransactions()
        {
            using (var builder = new PastDueReportBuilder(ReportTypeEnum.Pastdue, ReportFormat.Pdf))
            {
                builder.ConfigureFor(new Transaction[]
                {
                    new LoadedInvoice { Id = 1, Code = "INV-0101", TransactionType = TransactionType.Invoice },
                    new LoadedInvoice { Id = 2, Code = "PAY-0102", TransactionType = TransactionType.Payment },
                    new LoadedInvoice { Id = 3, Code = "INV-0103", TransactionType = TransactionType.Invoice },
                }, null);
                builder.Build();
                var pdf = System.Text.Encoding.ASCII.GetString(builder.ExportToPdf());

                Assert.StartsWith("%PDF", pdf);
                Assert.Contains("INV-0101", pdf);
                Assert.Contains("INV-0103", pdf);
                Assert.DoesNotContain("PAY-0102", pdf);
            }
        }

        [Fact]
        public void BillingTrailListsAnInvoiceOnceWhenTwoPaymentsApplyToIt()
        {
            var invoice = new LoadedInvoice { Id = 5, Code = "INV-0105", TransactionType = TransactionType.Invoice };
            Payment Pay(int id, string code)
            {
                var payment = new Payment { Id = id, Code = code, TransactionType = TransactionType.Payment };
                var applied = new TransactionManager { InvoiceId = invoice.Id, Invoice = invoice, PaymentId = id, Payment = payment, PaymentValue = 10m };
                payment.TransactionManagers.Add(applied);
                invoice.TransactionManagers.Add(applied);
                return payment;
            }

            // The balance rows that the billing trail and consolidated statements print.
            var rows = new BalanceManager(new Transaction[] { Pay(6, "PAY-0106"), Pay(7, "PAY-0107") }).ToList();

            Assert.Equal(1, rows.Count);
        }
    }
}
