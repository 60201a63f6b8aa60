/*
 * Runs the bulk actions of the invoice form for a patient over the rows chosen in the invoice
 * grid. Each action reads ids from invoiceActions, shows a splash message, and may open a dialog
 * or selection helper that can stop the action. It then reshows the splash without its second
 * message and awaits work on the ids, usually ApplyChargeIdsAsync or RemoveChargeIdsAsync. The
 * methods are async void, so callers cannot await them or catch their exceptions.
 */
namespace App.Billing
{
    using DevExpress.XtraSplashScreen;
    using LIS.Express.Controls;
    using LIS.Express.Helpers;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
    using MIVITIX.Core.Shared.Enums;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    internal partial class InvoicePatientForm : ScannerForm
    {
        #region Protected methods

        protected async void SelectSelectedDocuments()
        {
            // The ids are materialised before the helper call so that the same list reaches both
            // the document selection and RemoveChargeIdsAsync.
            var invoiceIds = invoiceActions.GetRowIds().ToList();
            ExpressDocumentHelper.SelectOrdersDocuments(invoiceIds, this);
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            await RemoveChargeIdsAsync(invoiceIds);
            // Selection and the charge grid are reset only after the await, once the removal has
            // finished.
            invoiceGrid.UnSelectAllRow();
            chargeGrid.Clear();
            SplashHelper.CloseSplash(true);
        }

        protected async void SelectAllInvoices()
        {
            var invoiceIds = new HashSet<int>(invoiceActions.GetVisibleRows().Select(invoice => invoice.InvoiceId));
            // Each visible row gives its parent charge id, or its own invoice id when there is no
            // parent. For example, rows (InvoiceId 7, ParentChargeId 0) and (8, 3) give [7, 3].
            // Duplicates are kept because this is a list, not a set.
            var parentChargeIds = invoiceActions.GetVisibleRows()
                                                .Where(invoice => invoiceIds.Contains(invoice.InvoiceId))
                                                .Select(invoice => invoice.ParentChargeId != 0 ? invoice.ParentChargeId : invoice.InvoiceId)
                                                .ToList();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111658), false, true, ParentFormState.Unlocked);
            OrderSelectionHelper.EditPatientSelection(this, invoiceIds);
            // The same splash is shown again without the second message while the charges are
            // applied after the selection editor returns.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            await ApplyChargeIdsAsync(parentChargeIds);

            invoiceGrid.UnSelectAllRow();
            chargeGrid.Clear();
            SplashHelper.CloseSplash(true);
        }

        protected async void ChangeInvoiceQuantities()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273647), false, false, ParentFormState.Unlocked);
            // The dialog is disposed when the method ends, including on both early returns.
            using var commentDialog = new CommentDialog();
            commentDialog.SetCommentType(ButtonComments.TypeComment.Comment);
            SplashHelper.CloseSplash(true);
            // Any result other than OK clears the entered comments and ends the action before any
            // ids are read.
            if (WinFormsHelpers.ShowDialogTracked(commentDialog, this) != DialogResult.OK)
            {
                commentDialog.ClearComments();
                return;
            }
            var locationName = commentDialog.GetFormattedText();

            // Empty text ends the action silently; the first splash has already been closed above.
            if (string.IsNullOrEmpty(locationName))
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(304632), false, true, ParentFormState.Unlocked);
            // The row ids are read on the UI thread before Task.Run, so the background work never
            // touches the grid.
            var ids = invoiceActions.GetRowIds();
            var locationType = LocationType.Billing;

            using (var locationService = new OrderBillingUpdater())
            {
                void UpdateLocation()
                {
                    locationService.ProcessRequisitionsInParallel(ids, locationName, locationType);
                }
                // The await sits inside the using block, so the updater is disposed only after the
                // background update has finished.
                await Task.Run(() => UpdateLocation());
            }
            SplashHelper.CloseSplash(true);
        }

        protected async void SendSentryToPath()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(408992), false, true, ParentFormState.Unlocked);
            var invoiceIds = invoiceActions.GetRowIds().ToArray();
            // If the helper returns false, the method returns without applying anything.
            if (!OrderSelectionHelper.EditAdditionalFees(this, invoiceIds))
                return;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            await ApplyChargeIdsAsync(invoiceIds);
            SplashHelper.CloseSplash(true);
        }

        protected async void PrintSentry()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409043), false, true, ParentFormState.Unlocked);

            var invoiceIds = invoiceActions.GetRowIds().ToArray();

            // Only procedure charges of the visible rows go to the sensitivity editor. The invoice
            // ids from GetRowIds, not these charge ids, are applied afterwards.
            var chargeIds = invoiceActions.GetVisibleRows()
                                          .SelectMany(invoice => invoice.Charges)
                                          .Where(charge => charge.IsProcedure)
                                          .Select(charge => charge.ChargeId)
                                          .ToList();

            if (!OrderSelectionHelper.EditSensitivitySelection(this, chargeIds))
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            await ApplyChargeIdsAsync(invoiceIds);
            SplashHelper.CloseSplash(true);
        }

        #endregion Protected methods
    }
}
