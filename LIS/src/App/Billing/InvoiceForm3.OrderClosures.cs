using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class InvoiceForm3 : ScannerForm
    {
        /// <summary>
        /// State of EditOrderTags, as InvoiceInsuranceForm's TagSynchronizer: the tags shown are
        /// those of the first order, and every order gets the picked tag set.
        /// </summary>
        private sealed class OrderTagUpdater
        {
            public List<int> invoiceIds;

            public OrderService orderService;

            public IRelationEngine tagSource;

            internal List<int> GetOrderTags()
            {
                return orderService.GetTags(invoiceIds.First()).ToList();
            }

            internal void UpdateOrderTags()
            {
                orderService.UpdateTags(invoiceIds, tagSource.GetIds());
            }
        }

        /// <summary>
        /// Takes the order locks of this form for the ids it goes on with.
        /// </summary>
        private sealed class OrderConcurrencyReader
        {
            public InvoiceForm3 owner;

            public List<int> orderIds;

            internal IEnumerable<int> GetOrderIds()
            {
                return owner.billingState.AcquireLocks<Order>(orderIds, ConcurrenceArea.Order);
            }
        }

        /// <summary>
        /// For the ids another user holds, the user holding each one.
        /// </summary>
        private sealed class OrderNameMapLoader
        {
            public InvoiceForm3 owner;

            public IEnumerable<int> ids;

            internal Dictionary<int, string> GetOrderNames()
            {
                return owner.billingState.GetLockOwners<Order>(ids, ConcurrenceArea.Order);
            }
        }
            private sealed class InvoiceIdFilter
        {
            public int[] allowedIds;

            internal bool ContainsInvoice(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice)
            {
                return allowedIds.Contains(invoice.Id);
            }
        }

        private sealed class DiagnosisAssigner
        {
            public List<int> orderIds;

            public List<int> diagnosisIds;

            public MIVITIX.Core.BusinessLogic.Services.Billing.DiagnosisService diagnosisService;

            internal void AddDiagnosesToOrder()
            {
                diagnosisService.AddDiagnosisToOrder(orderIds, diagnosisIds);
            }
        }
    }
}
