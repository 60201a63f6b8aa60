/*
 * Each toolbar label hands the ids of the rows currently bound to the order picker to a different
 * follow-up form. Every handler follows the same order: show a splash that locks this form, await
 * the target form's async factory, close the splash, show the form as a tracked modal dialog, then
 * reload the order grid so changes made in that dialog show up. The using blocks dispose each form
 * once its dialog closes.
 */
using System;
using System.Linq;
using DevExpress.XtraSplashScreen;

namespace App.Billing
{
    internal partial class OrderPickerForm : ScannerForm
    {
        private async void ToolStripLabel1_Click(object sender, EventArgs e)
        {
            // ToList snapshots the bound rows at click time, while the Select after it is lazy, so
            // ids are read from that snapshot only when the created form enumerates them.
            var orderIds = this.orderPickerBindings.GetRows().ToList()
                .Select(x => x.Id);

            // The splash goes up before the await, so it stays visible with ParentFormState.Locked
            // passed for as long as the next form's async creation takes.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (var form = await AdditionalFeesForm.CreateAsync(orderIds, null, null, SelectionOptions.None))
            {
                // The splash is closed before ShowDialogTracked, which keeps it from staying over
                // the modal dialog while that call blocks until the user closes the dialog.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
            }

            // Here the grid reloads only after the form has been disposed, whereas the other
            // handlers reload inside their using blocks.
            this.orderGrid.ReloadData();
        }

        private async void ToolStripLabel2_Click(object sender, EventArgs e)
        {
            var orderIds = this.orderPickerBindings.GetRows().ToList()
                .Select(x => x.Id);

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (var form = await ResultEntryForm.CreateAsync(orderIds, null, null, SelectionOptions.None))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
                this.orderGrid.ReloadData();
            }
        }

        private async void ToolStripLabel3_Click(object sender, EventArgs e)
        {
            var orderIds = this.orderPickerBindings.GetRows().ToList()
                .Select(x => x.Id);

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (var form = await ToxicologyResultsForm.CreateAsync(
                orderIds,
                Enumerable.Empty<int>(),
                Enumerable.Empty<int>(),
                SelectionOptions.None))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
                this.orderGrid.ReloadData();
            }
        }

        private async void ToolStripLabel4_Click(object sender, EventArgs e)
        {
            var orderIds = this.orderPickerBindings.GetRows().ToList()
                .Select(x => x.Id);

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // This factory and the two below take only the order ids.
            using (var form = await PathologyResultReleaseForm.CreateAsync(orderIds))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
                this.orderGrid.ReloadData();
            }
        }

        private async void ToolStripLabel5_Click(object sender, EventArgs e)
        {
            var orderIds = this.orderPickerBindings.GetRows().ToList()
                .Select(x => x.Id);

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (var form = await ResultReleaseForm.CreateFormAsync(orderIds))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
                this.orderGrid.ReloadData();
            }
        }

        private async void ToolStripLabel6_Click(object sender, EventArgs e)
        {
            var orderIds = this.orderPickerBindings.GetRows().ToList()
                .Select(x => x.Id);

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (var form = await ToxicologyResultReviewForm.CreateFormAsync(orderIds))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
                this.orderGrid.ReloadData();
            }
        }
    }
}
