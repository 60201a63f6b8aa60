/*
 * Three handlers act on the first selected transaction: opening its order in the order editor,
 * billing (closing) it, and listing its billing trail. The order and report handlers show a locked
 * splash and create a service inside a using block. They assign that service and the selected row
 * to a small helper object, run the helper's call on a pool thread through Task.Run, then close
 * the splash and open a dialog. Editing and closing call ResetSession afterwards.
 */
using AutoMapper;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.Shared.Enums.Transactions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class TransactionActions : GridForm
    {
        private async void OrderEditClick(object sender, EventArgs e)
        {
            OrderCodeLookup lookup = new OrderCodeLookup();
            lookup.SearchDto = GetSelectedTransactions().FirstOrDefault();

            // Rows whose order field holds one of the two placeholder resource texts have no real
            // order code, so nothing is looked up.
            if (lookup.SearchDto == null || string.IsNullOrEmpty(lookup.SearchDto.Order) ||
                lookup.SearchDto.Order.Equals(LIS.Properties.Resources.EmptyInvoiceFieldText) ||
                lookup.SearchDto.Order.Equals(LIS.Properties.Resources.EmptyPaymentFieldText))
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110211), false, false, ParentFormState.Locked);

            using (lookup.OrderService = this.providerService.Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderService>())
            using (OrderRequisitionForm2 orderForm = new OrderRequisitionForm2())
            {
                // The helper's fields are both set by this point; the service is disposed only
                // when the order form has closed.
                int orderId = await Task.Run(() => lookup.LookupOrderId());

                SplashHelper.CloseSplash(true);

                // An id of 0 opens no form; the splash is already closed, so returning here does
                // not leave it showing.
                if (orderId == 0)
                    return;

                await orderForm.ShowOrder(this, LIS.Express.Forms.Orders.Enums.OrderEditSource.Default, orderId, true);

                // ResetSession runs only when the order form reports a change.
                if (orderForm.Updated)
                    this.ResetSession();
            }
        }

        private async void CloseClick(object sender, EventArgs e)
        {
            TransactionSearchDTO transaction = GetSelectedTransactions().FirstOrDefault();

            if (transaction == null)
                return;

            // If the billing task throws, the exception leaves the handler before ResetSession
            // runs.
            await this.BillTransactionTask(transaction);
            this.ResetSession();
        }

        private async void ReportClick(object sender, EventArgs e)
        {
            BillingTrailLoader loader = new BillingTrailLoader();
            loader.SearchDto = GetSelectedTransactions().FirstOrDefault();

            if (loader.SearchDto == null)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(401205), false, false, ParentFormState.Locked);

            using (loader.TransactionService = this.providerService.Create<TransactionService>())
            {
                List<int> ids = await Task.Run(() => loader.LoadBillingTrail());

                // The filter keeps transactions whose Id appears in the loaded trail; the splash
                // is closed only after the form is built, just before it is shown.
                using (BillingTransactionsForm transactionsForm = new BillingTransactionsForm(true, t => ids.Contains(t.Id), false, false, BillingTransactionsForm.FormKinds.Off, false, null))
                {
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(transactionsForm, this);
                }
            }
        }

        /// <summary>
        /// Looks up the id of the order a transaction names by code (TransactionFilters keeps the
        /// same lookup).
        /// </summary>
        private sealed class OrderCodeLookup
        {
            /// <summary>
            /// Both fields must be assigned before LookupOrderId runs; neither is checked for null
            /// there.
            /// </summary>
            public TransactionSearchDTO SearchDto;
            public MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderService OrderService;

            internal int LookupOrderId()
            {
                return OrderService.GetByCode(SearchDto.Order);
            }
        }

        /// <summary>
        /// Loads the billing trail of one transaction (TransactionFilters keeps the same loader).
        /// </summary>
        private sealed class BillingTrailLoader
        {
            public TransactionService TransactionService;
            public TransactionSearchDTO SearchDto;

            internal List<int> LoadBillingTrail()
            {
                // ToList runs on the worker thread while the service is still inside its using
                // block.
                return TransactionService.GetBillingTrail(SearchDto.Id).ToList();
            }
        }
    }
}
