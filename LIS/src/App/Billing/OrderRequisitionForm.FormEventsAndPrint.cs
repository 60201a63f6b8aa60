/*
 * Prints invoice-demand reports, refreshes the result grid and exposes result-id queries for the
 * order requisition form. PrintReport gathers the requisition rows' ids, shows a locking splash
 * while the report is built, then opens the preview as a tracked dialog. RefreshResults rebinds
 * the result grid from the verified results of the given requisitions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraSplashScreen;

using MIVITIX.Core.DataTransferObjects.Results.OrderRequisition;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class OrderRequisitionForm : ScannerForm
    {
        #region Methods

        private void PrintReport(Dictionary<string, object> parametersForExpressionFields)
        {
            // Materialised once so the emptiness check and the id projection read the same
            // snapshot; with no rows the method returns before any splash appears.
            var checkedHeaderResult = OrderRequisitionSource.GetRows().ToArray();

            if (!checkedHeaderResult.Any())
                return;

            var orderIdsResult = checkedHeaderResult
                .Select(x => x.Id)
                .ToList();

            // The splash locks the parent form while the report is built, because creating it can
            // take a while.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(82519), false, false, ParentFormState.Locked);

            ScannerForm reportPreviewMessageForm =
                ReportFactory.Instance.CreateReport<int>(orderIdsResult, ReportTypeEnum.ResultInvoiceDemand, ReportFormat.DevXReport
                    , null, null, parametersForExpressionFields);

            // Closed before the preview opens so the splash does not cover the modal report
            // dialog.
            SplashHelper.CloseSplash(true);

            WinFormsHelpers.ShowDialogTracked(reportPreviewMessageForm, this);
        }

        private void DisableActions()
        {
            actionButton.Enabled = false;

            // Both columns are hidden together with the action button.
            OrderRequisitionSource.SetColumnsVisibility(false, new[] { ResourceStrings.GetString2(255356) });

            OrderRequisitionSource.SetColumnsVisibility(false, new[] { ResourceStrings.GetString2(215330) });
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(255462), false, false, ParentFormState.Locked);

            SplashHelper.CloseSplash(true);

            base.OnFormClosing(e);
        }

        private void HandleLoad(object sender, EventArgs e)
        {
        }

        private void RefreshResults(IList<OrderRequisitionDTO> requisitions)
        {
            // Flattens the results of every requisition and keeps only verified ones, so
            // unverified results never reach the grid.
            var verifiedResult = requisitions
                .SelectMany(x => x.Results)
                .Where(X => X.IsVerified)
                .ToList();

            ResultSource.BindRows(verifiedResult);

            // Reapplied after rebinding so the new rows obey the current requisition filter;
            // selection is then cleared so no stale rows stay selected.
            ReapplyRequisitionTestFilter();

            gridEditor.RefreshRows();

            gridEditor.UnSelectAllRow();
        }

        private void ReloadGrid()
        {
            // Marshals the selection notification onto the UI thread so it can be called from
            // background work.
            InvokeOnUiThread3(NotifySelectionChanged);
        }

        /// <summary>
        /// Gets the ids of the verified results without an invoice among the visible rows
        /// </summary>
        public IEnumerable<int> GetSelectedIds()
        {
            // Evaluated lazily, so each enumeration re-reads the visible rows at that moment.
            return OrderRequisitionSource.GetVisibleRows()
                         .Where(x => x.Results.Any(r => r.IsVerified && !r.HasInvoice))
                         .SelectMany(x => x.Results)
                         .Where(x => x.IsVerified && !x.HasInvoice)
                         .Select(x => x.Id);
        }

        public IEnumerable<int> GetAllIds()
        {
            return OrderRequisitionSource.GetVisibleRows()
             .Where(x => x.Results.Any(r => r.IsVerified && !r.HasInvoice))
             .SelectMany(x => x.Results)
             .Where(x => x.IsVerified && x.HasInvoice)
             .Select(x => x.Id);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Methods
    }
}
