using System;
using System.Linq;
using LIS.Forms.Main;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.LIS.Environment;
using Xunit;

namespace LIS.Tests
{
    /// <summary>Billing collections (job 24) from the main window (runs under Xvfb).</summary>
    public class CollectionJobTests : Desktop
    {
        [Fact]
        public void CollectionLetters_MarkAPendingInvoiceSent_MovesItToTheLetterHistoryAtLevel1()
        {
            SignIn();
            var client = NewClient();
            var ann = new Patient { Code = "P-1", FirstName = "Ann", LastName = "Lee", Client = client, Active = true };
            using (IUnitOfWork unitOfWork = Data())
            {
                // Unsent is set here: a new invoice reads NA (value 0), which the migration's column default 0 meant as Unsent.
                foreach (int days in new[] { 45, 10 })
                    unitOfWork.Insert(new BillingInvoicePatient { Code = "INV-" + days, Amount = 100m, Date = DateTime.Today.AddDays(-days), Patient = ann, TransactionPatient = ann,
                        TransactionType = BillingTransactionType.InvoicePatient, Status = BillingInvoiceStatus.Unpaid, CollectionLetterSendingStatus = BillingSendingStatus.Unsent, Active = true });
                unitOfWork.Commit();
            }
            ExpressMainForm main = MainWindow();

            // The collection letter screens (OpenPanel21 CollectionLettersForm, OpenPanel22 InvoiceCollectionLetterForm) stop in their grids'
            // layout combo: hidden string reads empty. They list, and mark sent, through InvoiceCollectionLetterService, as here.
            var services = GlobalConfiguration.Current.Services.Get<IProviderService>();
            using (var service = services.Create<InvoiceCollectionLetterService>())
            {
                var pending = service.Projection()(service.GetAllInvoicePendingCollectionLetterDomain()).ToList();
                Assert.Equal(("INV-45", "Lee", "North Clinic", 100m, 100m), pending.Select(i => (i.Code, i.LastName, i.Client, i.Amount, i.Balance)).Single());
                service.Sent(pending);
            }
            using (var service = services.Create<InvoiceCollectionLetterService>())
            {
                Assert.Empty(service.GetAllInvoicePendingCollectionLetterDomain());
                Assert.Equal(("INV-45", BillingCollectionLetterLevel.Level1), service.Projection()(service.GetAllInvoiceCollectionLetterDomain()).ToList().Select(i => (i.Code, i.CollectionLetterLevel)).Single());
            }
        }
    }
}
