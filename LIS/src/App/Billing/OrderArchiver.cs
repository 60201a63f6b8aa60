/*
 * Archives a batch of orders inside one unit of work created per call. Each loaded order that has
 * matching items in the injected selection gets those items saved against its relevant tests. The
 * order is then passed to the repository's SafeUpdate with ArchiveOrder as the callback. Errors
 * are logged and rethrown.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.BusinessLogic.Archive.BussinesLogic.Billing.Invoice;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using System.Data.Entity;
namespace App.Billing
{
    internal class OrderArchiver : System.IDisposable
    {
        private readonly IAsyncSelection selection;
        public OrderArchiver(IAsyncSelection selection)
        {
            this.selection = selection;
        }
        public System.Threading.Tasks.Task ArchiveOrdersAsync(OrderRecord2[] orders)
        {
            // Runs the synchronous archive on the thread pool, so any rethrown exception surfaces
            // through the returned task.
            System.Threading.Tasks.Task task = System.Threading.Tasks.Task.Run(() => ArchiveOrders(orders));
            return task;
        }
        public void ArchiveOrders(OrderRecord2[] orders)
        {
            try
            {
                // Distinct collapses repeated order ids, so each order is loaded at most once.
                var ids = orders.Select(record => record.Id).Distinct().ToList();
                using (var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
                {
                    var repository = unitOfWork.GetRepository<Order>();
                    // Include loads each order's tests in the same query that fetches the orders.
                    foreach (var order in repository.GetAll(false).Where(o => ids.Contains(o.Id)).Include(o => o.Tests).ToArray())
                    {
                        // Keeps only the non-cancelled tests whose type is Aliquot or
                        // OutsideReferralLab.
                        var relevantTests = order.NotCancelledTests().Where(orderTest => orderTest.Test.Type == TestType.Aliquot || orderTest.Test.Type == TestType.OutsideReferralLab).ToList();
                        var matches = selection.Items.Where(record => record.Id == order.Id).ToArray();
                        // Orders with no matching selection item are skipped: nothing is saved or
                        // updated for them.
                        if (matches.Length > 0)
                        {
                            foreach (var record in matches)
                            {
                                record.Save(relevantTests, unitOfWork);
                            }
                            repository.SafeUpdate(order, (orderRepository, updatedOrder) => ArchiveOrder(orderRepository, updatedOrder, unitOfWork), 3, default(TimeSpan));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex);
                // A bare throw keeps the original stack trace after logging.
                throw;
            }
        }
        private static void ArchiveOrder(IRepository<Order> repository, Order order, IUnitOfWork unitOfWork)
        {
            // Commits once before the helper calls and again after the status updates.
            repository.Commit();
            OrderHelper.ApplyReflexiveRules(repository, order.Id, unitOfWork);
            new InsuranceInvoiceBussinesObject(unitOfWork).RefreshInvoiceChargesWithoutPatientResponsibility(order, BillableType.Order, BillChargeStatus.Voided);
            OrderHelper.UpdateStatus(order);
            OrderHelper.UpdateBillingStatus(order);
            bool committed = repository.Commit();
        }
        public void Dispose()
        {
        }
    }
}
