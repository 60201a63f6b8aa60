/*
 * Two click handlers let the user pick orders in a modal dialog and then load the matching
 * requisitions into the form's requisition source. Each one shows a locked splash while the dialog
 * is built, closes it before the dialog is shown, and copies the selected ids into a filter
 * object. When the selection is not empty, it filters existing rows with that object, awaits the
 * load and appends the results.
 */
using DevExpress.XtraSplashScreen;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using MIVITIX.Core.DataTransferObjects.Results.OrderRequisition;
using MIVITIX.Core.Domain;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class OrderRequisitionForm : ScannerForm
    {
        private async void OnAddOrdersClick(object sender, EventArgs e)
        {
            var requisitionFilter = new RequisitionIdFilter();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);
            // The dialog is restricted to orders in any of the listed processing statuses and
            // billing statuses, and to the physic or internal billing types.
            using (var dialog = new OrderEntryForm2(OrderStatus.InProcess | OrderStatus.PartialResults | OrderStatus.Validated | OrderStatus.CompletedInLIS | OrderStatus.ClosedInLIS | OrderStatus.AutoValidated | OrderStatus.Uploaded, BillingStatus.NotPaid | BillingStatus.Paid | BillingStatus.PaidPartially | BillingStatus.Approved | BillingStatus.Undefined | BillingStatus.PaidRejected, BillingType.Physic | BillingType.Internal, TestType.All, default(OrderSearchFilter), false, null, null, null, PermissionFlags2.FullAccess, null))
            {
                // The splash locks the parent form, so it is closed before the modal dialog opens.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(dialog, this);
                // The ids are copied to an array inside the using block, so they are kept after
                // the dialog is disposed.
                requisitionFilter.ids = dialog.SelectedOrderIds.ToArray();
            }
            // An empty selection skips the second splash, the filtering and the load.
            if (requisitionFilter.ids.Any())
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);
                OrderRequisitionSource.FilterRows(requisitionFilter.MatchesRequisitionId);
                var requisitions = await LoadRequisitionsAsync(requisitionFilter.ids, null);
                OrderRequisitionSource.AddRange(requisitions);
                // Rows are unselected after the new requisitions are added.
                orderGrid.UnSelectAllRow();
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Same flow as the handler above, but with a client dialog, a flag-based row predicate and
        /// an id-based loader.
        /// </summary>
        private async void OnAddClientOrdersClick(object sender, EventArgs e)
        {
            var requisitionSelection = new DialogRequisitionSelection();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);
            using (var dialog = new ClientGlassSorter())
            {
                SplashHelper.CloseSplash(true);
                var dialogResult = WinFormsHelpers.ShowDialogTracked(dialog, this);
                // The selection is read however the dialog was closed.
                requisitionSelection.ids = dialog.SelectedIds.ToArray();
            }
            if (requisitionSelection.ids.Any())
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);
                OrderRequisitionSource.FilterRows(requisitionSelection.MatchesRequisitionFlag);
                var requisitions = await LoadRequisitionsByIdsAsync(requisitionSelection.ids, null);
                OrderRequisitionSource.AddRange(requisitions);
                orderGrid.UnSelectAllRow();
                SplashHelper.CloseSplash(true);
            }
        }
    }
}
