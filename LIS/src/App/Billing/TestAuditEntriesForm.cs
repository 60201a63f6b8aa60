/*
 * Runtime behaviour of the audit form: committing Grid2's selection on load, updating the edit
 * item's column filter when the grid selection changes, and the three bar item handlers.
 * View-changes and edit open modal dialogs limited to the ids from GetDistinctIds and call
 * grid.ShowReportPreview only when the dialog reports Updated. Remove asks for confirmation,
 * deletes on a worker thread and then calls ShowReportPreview. Each handler shows a splash before
 * building its dialog or starting the delete and closes it before the dialog appears or after the
 * delete ends.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Audit;
using MIVITIX.Core.BusinessLogic.Services.Audit;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class TestAuditEntriesForm : BarItemsForm
    {
        /// <summary>
        /// Runs after the constructor, so Grid2 has already been bound to its loader with an empty
        /// id list by InitializeSelector.
        /// </summary>
        protected override void HandleLoad(object sender, EventArgs e)
        {
            this.Grid2.CommitSelection();
        }

        protected override void OnSelectionChanged(object sender, SelectedRowsEventArgs e)
        {
            // The first argument is true when at least one row is selected, so with no selection
            // it is false; the key matches the edit bar item's Name from ConfigureEditor.
            this.grid.ApplyColumnFilter(this.grid.SelectedRowHandles.Any(), new[] { ResourceStrings.GetString2(160530) });
            base.OnSelectionChanged(sender, e);
        }

        private void OnViewChangesClick(object sender, ItemClickEventArgs e)
        {
            // Only this handler checks the grid selection first and shows an OK alert; edit and
            // remove return silently when GetDistinctIds yields nothing.
            if (!grid.HasSelectedRows2(false))
            {
                MessageDialogs.ShowMessage(Resources.AuditDetailsAlertNoDataRowSelected,
                                       ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                return;
            }

            var auditIds = GetDistinctIds();
            if (!auditIds.Any()) return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(159683));

            // The page receives a predicate that keeps entries whose TestId is among the collected
            // ids; the splash is closed once the page exists so it does not sit behind the modal
            // dialog.
            using (var auditEntryPage = new AuditEntryPage(
                entry => auditIds.Contains(entry.TestId)))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(auditEntryPage, this);
                if (auditEntryPage.Updated)
                {
                    grid.ShowReportPreview();
                }
            }
        }

        private void OnEditClick(object sender, ItemClickEventArgs e)
        {
            var testIds = GetDistinctIds().ToList();
            if (!testIds.Any()) return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(301152));

            // Same pattern as view-changes, but the predicate matches test.Id instead of an audit
            // entry's TestId.
            using (var testDetailsForm = new TestDetailsForm(
                test => testIds.Contains(test.Id)))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(testDetailsForm, this);
                if (testDetailsForm.Updated)
                {
                    grid.ShowReportPreview();
                }
            }
        }

        private async void OnRemoveClick(object sender, ItemClickEventArgs e)
        {
            var auditIds = GetDistinctIds();
            if (!auditIds.Any()) return;

            // Only an explicit No cancels; any other dialog result continues to the delete.
            if (MessageDialogs.ShowMessage(Resources.AuditAlertRemove,
                ReviewStage.Approved, MessageBoxButtons.YesNo, ResourceStrings.GetString2(392725), this) == DialogResult.No) return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(395366));

            using (ITestAuditEntryServices services = GlobalConfiguration.Current.Services.Get<IProviderService>()
                                                    .Create<TestAuditEntryServices>())
            {
                // The delete runs on a worker thread so the UI stays responsive; the splash is
                // closed after it finishes or fails, and the grid refreshed after a delete.
                try
                {
                    await Task.Run(() => services.DeleteTestRelatedAuditEntries(auditIds));
                }
                finally
                {
                    SplashHelper.CloseSplash(true);
                }
                // Reached only if the delete completed without throwing; the services object is
                // disposed when the using block ends right after.
                grid.ShowReportPreview();
            }
        }
    }
}
