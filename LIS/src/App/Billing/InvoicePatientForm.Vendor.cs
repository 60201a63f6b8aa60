/*
 * Handles two events of the patient invoicing form. Adding orders opens a modal order picker and
 * caps the picked ids so the invoice grid stays within MaxElementAmount rows. It then loads the
 * matching invoices and their charges through the patient invoice service on worker threads,
 * behind a locked splash screen, and appends them to the grid. Selecting invoice rows sets the
 * button state, the charge grid and the amount total from the current selection.
 */
using System;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using AutoMapper;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraSplashScreen;
using HtmlAgilityPack;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Forms;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Network.Ssh;
using MIVITIX.LIS.Network.Tcp.Core;
using MIVITIX.LIS.Reports.Core;

namespace App.Billing
{
    internal partial class InvoicePatientForm : ScannerForm
    {
        #region Methods

        private async void AddOrdersButton_Click(object sender, EventArgs e)
        {
            // Restricts the picker to active orders billed to the patient.
            Expression<Func<BillingOrderSearchDTO, bool>> filter =
                x => x.OrderBillTo == BillingType.Patient && x.Active;

            using (var orderActions = new BillingOrderActions(
                OrderStatus.I,
                BillingStatus.S,
                BillingType.I,
                null,
                filter,
                PermissionFlags2.FullAccess,
                false))
            {
                WinFormsHelpers.ShowDialogTracked(orderActions, this);

                // Read after the dialog closes; an empty pick ends the handler with the grid
                // untouched.
                var invoiceNos = orderActions.GetOrderIds().ToList();

                if (!invoiceNos.Any())
                    return;

                var existingIds = invoiceActions.GetVisibleRows()
                    .Select(x => x.InvoiceId).ToList();

                // Ids already shown in the invoice grid are left out of the count of new rows.
                var newIds = invoiceNos.Except(existingIds).ToList();

                // Example: with a limit of 10, 8 rows shown and 5 picked ids that are all new,
                // allowedCount is 2. The message reports 3 skipped, and only the first 2 new ids
                // go on. Below the limit, invoiceNos keeps every picked id.
                if (existingIds.Count + newIds.Count >
                    MaxElementAmount)
                {
                    var allowedCount = MaxElementAmount -
                                       existingIds.Count;
                    var skippedCount = invoiceNos.Count - allowedCount;

                    MessageDialogs.ShowMessage(
                        string.Format(LIS.Properties.Resources.ElementAmountRestriction1000, skippedCount),
                        ReviewStage.Approved,
                        MessageBoxButtons.OK,
                        "",
                        this
                    );

                    // Keeps the first allowedCount new ids in pick order.
                    invoiceNos = newIds.Take(allowedCount).ToList();
                }

                SplashHelper.ShowSplashForm(
                    this,
                    true,
                    true,
                    LIS.Properties.Resources.LoadingData,
                    null,
                    false,
                    true,
                    ParentFormState.Locked);

                var result = await FilterOrdersAsync(invoiceNos);

                // An empty result closes the splash and returns from inside the using block, so
                // the grid selection and the charge grid are left as they were.
                if (!result.Any())
                {
                    SplashHelper.CloseSplash(true);
                    return;
                }

                invoiceActions.FilterRows(
                    x => result.Any(i => i == x.InvoiceId));
                // The service lives until the end of the orderActions block and serves both
                // background calls.
                using var invoiceService = GlobalConfiguration.Current.Services
                    .Get<IProviderService>()
                    .Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices.InvoicePatientService>();

                var clientPatients = await Task.Run(() => invoiceService.GetInvoicesByOrderIds(result).ToList());

                // Runs after the invoices are loaded because it needs every charge of those
                // invoices alongside the order ids.
                await Task.Run(() =>
                    invoiceService.UpdateOrderCharges(result.ToList(),
                        clientPatients.SelectMany(x => x.Charges).ToList()));

                invoiceActions.AddRange(clientPatients);
                ApplyMissingTypeFilter();
                // Only invoices whose job is not completed are passed on for processing.
                ProcessInvoices(clientPatients.Where(x => !x.JobCompleted).ToList());

                SplashHelper.CloseSplash(true);
            }

            // Runs on every path that gets past the early returns, leaving no row selected and the
            // charge grid empty.
            invoiceGrid.UnSelectAllRow();
            chargeGrid.Clear();
        }

        private async void InvoiceGrid_RowSelected(object sender, RowselectedEventArgs e)
        {
            // True when every selected invoice has its job completed, and also true for an empty
            // selection, since All returns true for no items.
            var all = e.ListDto.Cast<InvoiceClientPatientDTO>().All(x => x.JobCompleted);
            var @checked = e.RowCount;
            var noCheck = @checked == 1;
            var coverRow = @checked > 0;

            // Called before the await so the buttons match the new selection while charges load,
            // then called again once loading finishes.
            UpdateButtonState(noCheck, coverRow, all);

            if (coverRow)
                await ShowInvoiceChargesAsync();
            else
            {
                // With nothing selected, the caption shows a zero summary and the charge list is
                // emptied.
                captionLabel.Text =
                    FormatSecondarySummary(0);
                chargeGrid.Clear();
            }

            UpdateButtonState(noCheck, coverRow, all);
            UpdateAmountTotal(sender);
        }

        #endregion
    }
}
