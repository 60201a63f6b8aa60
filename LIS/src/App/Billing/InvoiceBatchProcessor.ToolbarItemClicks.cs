/*
 * Toolbar click handlers for the invoice batch form, each working on the row ids currently in
 * fieldAccess. Most handlers lock the form under a splash, pass the ids to an OrderSelectionHelper
 * editor and, only when it returns true, reload those rows through LoadChargesByIdsAsync before
 * closing the splash. The comment handler instead reads text from a comment dialog and, if any,
 * runs model.UpdateLocation on a worker thread. Every handler is async void, so an exception after
 * an await is raised on the UI synchronization context rather than returned to a caller.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;

namespace App.Billing
{
    internal partial class InvoiceBatchProcessor : ScannerForm
    {
        /// <summary>
        /// Attaches one comment to every current row id and sets their location to Billing.
        /// </summary>
        private async void OnCommentItemClick(object sender, ItemClickEventArgs e)
        {
            var model = new CommentDialogModel();

            // The splash covers building the dialog and is closed before ShowDialogTracked so it
            // does not sit over the modal dialog.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273647), false, false, ParentFormState.Locked);

            var dialog = new CommentDialog();
            dialog.SetCommentType(LIS.Express.Controls.ButtonComments.TypeComment.Comment);

            SplashHelper.CloseSplash(true);

            if (WinFormsHelpers.ShowDialogTracked(dialog, this) != DialogResult.OK)
            {
                // On any result other than OK the dialog's comments are cleared and nothing is
                // saved.
                dialog.ClearComments();
                return;
            }

            model.Remarks = dialog.GetFormattedText();
            // An empty formatted text ends the handler without touching any row.
            if (string.IsNullOrEmpty(model.Remarks))
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(304632), false, true, ParentFormState.Locked);

            model.ChargeIds = this.fieldAccess.GetRowIds();
            model.Location = MIVITIX.Core.Shared.Enums.LocationType.Billing;

            // The updater is disposed only after the awaited UpdateLocation finishes, because
            // disposal waits for the await to complete.
            using (model.ChargeLocationService = new OrderBillingUpdater())
            {
                // Running on the thread pool keeps the UI thread free to paint the splash during
                // the update.
                await Task.Run(new Action(model.UpdateLocation));
            }

            SplashHelper.CloseSplash(true);
        }

        private async void OnCloseItemClick(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(408992), false, true, ParentFormState.Locked);

            // ToArray takes a single snapshot, so the same ids go to the editor and to the reload.
            int[] ids = this.fieldAccess.GetRowIds().ToArray();
            if (!OrderSelectionHelper.EditAdditionalFees(this, ids))
            {
                return;
            }

            // A second ShowSplashForm with a null description is shown for the reload phase.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            await this.LoadChargesByIdsAsync(ids);

            SplashHelper.CloseSplash(true);
        }

        private async void OnImportItemClick(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409043), false, true, ParentFormState.Locked);

            // Unlike the other handlers, this one passes charge ids: each row's charge list is
            // flattened, only billable charges are kept, and their ids are taken.
            var chargeIds = this.fieldAccess.GetRows()
                .SelectMany(DelegateCache.Instance.SelectChargeList)
                .Where(DelegateCache.Instance.IsBillableCharge)
                .Select(DelegateCache.Instance.GetChargeId)
                .ToList();

            if (!OrderSelectionHelper.EditSensitivitySelection(this, chargeIds))
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // The reload reads row ids again from fieldAccess, not the charge ids passed to the
            // editor.
            await this.LoadChargesByIdsAsync(this.fieldAccess.GetRowIds().ToArray());

            SplashHelper.CloseSplash(true);
        }

        private async void OnExportItemClick(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409092), false, true, ParentFormState.Locked);

            int[] ids = this.fieldAccess.GetRowIds().ToArray();
            // Same flow as the close handler, with the organism selection editor.
            if (!OrderSelectionHelper.EditOrganismSelection(this, ids))
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            await this.LoadChargesByIdsAsync(ids);

            SplashHelper.CloseSplash(true);
        }

        private async void OnCheckChargesItemClick(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409133), false, true, ParentFormState.Locked);

            int[] ids = this.fieldAccess.GetRowIds().ToArray();
            // Same flow, with the procedure selection editor.
            if (!OrderSelectionHelper.EditProcedureSelection(this, ids))
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            await this.LoadChargesByIdsAsync(ids);

            SplashHelper.CloseSplash(true);
        }

        private async void OnConfirmChargesItemClick(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409176), false, true, ParentFormState.Locked);

            int[] ids = this.fieldAccess.GetRowIds().ToArray();
            // Same flow, with the order test selection editor.
            if (!OrderSelectionHelper.EditOrderTestSelection(this, ids))
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            await this.LoadChargesByIdsAsync(ids);

            SplashHelper.CloseSplash(true);
        }
    }
}
