using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraBars;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class BillingOrdersForm
    {
        /// <summary>
        /// The edit item runs the mass billing-info update, as the edit button does.
        /// </summary>
        private void OnShowPatientsItemClick(object sender, ItemClickEventArgs e)
        {
            MassBillingUpdate();
        }

        /// <summary>
        /// The create-invoice item submits the selected orders for billing, as the submit button
        /// does.
        /// </summary>
        private void OnPrintItemClick(object sender, ItemClickEventArgs e)
        {
            SubmitSelected();
        }

        /// <summary>
        /// Adds the comment just saved in the comment button to the selected orders.
        /// </summary>
        private async void OnCommentChangedAsync(object sender, EventArgs args)
        {
            int[] orderIds = orderList.GetSelectedRows3().Select(order => order.Id).ToArray();
            if (!orderIds.Any())
            {
                return;
            }

            var internalComment = new OrderInternalCommentDTO
            {
                Origin = LocationType.Billing,
                Date = DateTime.Now,
                EmployeeId = UserAuthenticator.CurrentUserId,
                Text = commentButton.GetSelectionKey()
            };
            using (OrderService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
            {
                await Task.Run(() => AddCommentToOrders(service, orderIds, internalComment));
            }
        }

        /// <summary>
        /// Carries the refetched orders of LoadAndSelectOrdersAsync onto the UI thread.
        /// </summary>
        sealed class OrderLoadContext
        {
            public BillingOrdersForm Form;
            public List<int> SelectedIds;
            public IList<BillingOrderSearchDTO> Rows;

            internal void SelectAllRows() => Form.ReplaceOrders(SelectedIds, Rows);
        }

        /// <summary>
        /// Holds the order ids picked in the mass update dialog.
        /// </summary>
        sealed class MassUpdateState
        {
            public List<int> OrderIds;

            internal bool Matches(BillingOrderSearchDTO order) => OrderIds.Contains(order.Id);
        }

        /// <summary>
        /// Holds the order whose transactions are shown and their ids.
        /// </summary>
        sealed class TransactionFilterState
        {
            public BillingOrderSearchDTO SearchCriteria;
            public TransactionService TransactionService;
            public IList<int> TransactionIds;

            internal IList<int> LoadTransactions() => LoadTransactionIds(TransactionService, SearchCriteria);
        }
    }
}
