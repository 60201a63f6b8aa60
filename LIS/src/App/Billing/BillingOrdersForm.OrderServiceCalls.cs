/*
 * Wraps the billing, payer, transaction and order-entry service calls used by the billing orders
 * form. Most helpers get a service from the global provider, make one call and dispose the service
 * in a using block, so no service instance is kept between calls. The static helpers check whether
 * a bill type or payer is active, fetch orders or payer data by id, and apply, waive or comment on
 * orders. The instance members then refresh the form's order list and grid. RestoreWaivedOrders
 * and CreateAsync run their service work on a background task while the form awaits it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.BillingInformations;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing.Payers;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Search;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class BillingOrdersForm : ScannerForm
    {
        /// <summary>
        /// Returns false when no bill type has this id, because SingleOrDefault yields the default
        /// bool. If more than one bill type has the id, SingleOrDefault throws.
        /// </summary>
        private static bool IsBillTypeActive(int billTypeId)
        {
            using (BillTypeService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillTypeService>())
            {
                return service.GetAll()
                    .Where(billType => billType.Id == billTypeId)
                    .Select(billType => billType.Active)
                    .SingleOrDefault();
            }
        }

        /// <summary>
        /// Returns false when no payer has this id, because SingleOrDefault yields the default
        /// bool. If more than one payer has the id, SingleOrDefault throws.
        /// </summary>
        private static bool IsPayerActive(int payerId)
        {
            using (PayerService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PayerService>())
            {
                return service.GetAll()
                    .Where(payer => payer.Id == payerId)
                    .Select(payer => payer.Active)
                    .SingleOrDefault();
            }
        }

        private static void AddCommentToOrders(OrderService orderEntryService, int[] orderIds, OrderInternalCommentDTO internalComment)
        {
            orderEntryService.AddInternalComment(orderIds, internalComment);
        }

        /// <summary>
        /// Compares the order's own Id against the list.
        /// </summary>
        private static bool MatchesOrder(List<int> transactionIds, BillingOrderSearchDTO order)
        {
            return transactionIds.Contains(order.Id);
        }

        private static IList<int> LoadTransactionIds(TransactionService transactionService, BillingOrderSearchDTO firstOrder)
        {
            return transactionService.GetTransactionsByOrder(firstOrder.Id);
        }

        private static void WaiveOrders(IEnumerable<int> orderIds)
        {
            using (BillingOrderService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>())
            {
                service.WaiveOrders(orderIds);
            }
        }

        private static IEnumerable<int> ApplyBillingInfo(BillingRequest billingInfo, IEnumerable<int> orderIds)
        {
            // Builds the sequence only once, reusing it when it is already an array. The service
            // call and the caller's later use then see the same ids without running a lazy query
            // again.
            IEnumerable<int> ids = orderIds as int[] ?? orderIds.ToArray();

            // With NoChange, no service is created and no update is sent. The ids are still
            // returned, so the caller can carry on with them.
            if (billingInfo.BillTo != BillingType.NoChange)
            {
                using (IBillingOrderServices service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderServices>())
                {
                    service.UpdateOrderBillingInfo(ids, billingInfo.BillTo, billingInfo.BillingModeSelected, billingInfo.BillTypeId, billingInfo.PayerId);
                }
            }

            return ids;
        }

        private void ReplaceOrders(IEnumerable<int> selectedIds, IList<BillingOrderSearchDTO> rows)
        {
            // ToList copies the matching rows before any are removed, so the row collection is not
            // changed while it is being enumerated. For example, if ids {3, 5} are selected, both
            // old rows are removed and their reloaded rows are appended at the end.
            foreach (var order in orderList.GetRows().Where(order => selectedIds.Contains(order.Id)).ToList()) orderList.RemoveRow(order);
            orderList.AddRange(rows);
            // Clears the grid selection so that it does not point at rows that were removed.
            gridEdit.UnSelectAllRow();
        }

        private static bool MatchesPatient(BillingOrderSearchDTO criteria, PayerGroup2<int, string> payerGroup)
        {
            return payerGroup.PatientId == criteria.PatientId;
        }

        private static bool MatchesPatientInfo(BillingOrderSearchDTO criteria, BillTypePayerInfoDTO payerInfo)
        {
            return payerInfo.Id == criteria.PatientId;
        }

        private static List<BillingOrderSearchDTO> FetchOrders(IEnumerable<int> orderIds)
        {
            using (IBillingOrderSearchServices service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderSearchServices>())
            {
                return service.GetById(orderIds).ToList();
            }
        }

        private static IList<BillTypePayerInfoDTO> FetchPayers(IEnumerable<int> orderIds)
        {
            using (IPatientBillingInformationServices service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientBillingInformationServices>())
            {
                return service.GetOrderInsuranceInfoByPatient(orderIds);
            }
        }

        private async void RestoreWaivedOrders()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(407129), false, false, ParentFormState.Locked);

            // Only the ids of the selected rows are passed to the service.
            IEnumerable<int> orderIds = orderList.GetSelectedRows3().Select(order => order.Id);

            // The restore runs on a thread-pool thread, so the UI is not blocked while the splash
            // form locks the parent.
            await Task.Run(() =>
            {
                using (BillingOrderService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>())
                {
                    service.RestoreWaivedOrders(orderIds);
                }
            });

            // The grid is reloaded before the splash closes, so the user sees the refreshed rows
            // when the form unlocks.
            ReloadGridIfNeeded(true);
            SplashHelper.CloseSplash(true);
        }

        private static async Task<BillingOrdersForm> CreateAsync(IEnumerable<int> orderIds, BillingStatus status, bool reloadRequested)
        {
            // The form is built first, then its orders are loaded before the caller receives it.
            var form = new BillingOrdersForm(status, reloadRequested);

            // The load is started inside Task.Run and awaited, so CreateAsync waits for it to
            // finish before returning the form.
            await Task.Run(() => form.LoadAndSelectOrdersAsync(orderIds));

            return form;
        }
    }
}
