using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.BuilderExpress;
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
    }
}
