/*
 * Drives the alpha results form's buttons and grid: it sets column visibility and button
 * enablement, starts background save and update work, copies the comment text into every bound
 * row, and rebinds the grid after an export. A results change shows the loading state, awaits the
 * export, then rebinds; loading is cleared and rows are refreshed even when the export throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Controls;
using DevExpress.XtraEditors;
using System.Threading.Tasks;
using MIVITIX.Core.DataTransferObjects.QC.QCResult;
using MIVITIX.Core.DataTransferObjects.QC.QCControls;

namespace App.Billing
{
    internal partial class AlphaResultsForm : ScannerForm
    {
        private void UpdateButtonStates(bool showColumn, bool enabled)
        {
            bool isScreenEnabled = enabled;
            // The enabled flag, not showColumn, decides whether this first column is visible.
            controlResults.SetColumnsVisibility(isScreenEnabled, new string[1] { ResourceStrings.GetString2(262393) });
            controlResults.SetColumnsVisibility(showColumn, new string[1] { ResourceStrings.GetString2(262444) });
            exportButton.Enabled = isScreenEnabled;
            SimpleButton simpleButton = editButton;
            bool editEnabled;
            if (isScreenEnabled)
            {
                // Editing needs both an enabled screen and loadState Off; for example enabled with
                // loadState On leaves export and refresh usable but edit disabled.
                editEnabled = loadState == ToggleState3.Off;
            }
            else
            {
                editEnabled = false;
            }

            simpleButton.Enabled = editEnabled;
            refreshButton.Enabled = isScreenEnabled;
        }

        private Task ExportResultsAsync(IEnumerable<QCAlphaResultDTO> results)
        {
            // Task.Run moves the save off the UI thread so the grid stays responsive while it
            // runs.
            Task task = Task.Run(() => Bg_SaveAsync(results));
            return task;
        }

        private Task ArchiveResultsAsync(IEnumerable<QCAlphaResultDTO> results)
        {
            Task task = Task.Run(() => Bg_UpdateResultsAsync(results));
            return task;
        }

        private void OnSaveCommentClick(object sender, EventArgs e)
        {
            // The comment is written to every row id the results source returns, overwriting each
            // row's value for that field.
            List<int> ids = alphaResults.GetRowIds().ToList();
            string text = commentPanel.CommentsText;
            alphaResults.SetFieldValues(ids, ResourceStrings.GetString2(13781), text);
        }

        private void ResetResults(IList<QCAlphaResultDTO> results)
        {
            alphaResults.BindRows(results);
            resultGrid.SetLoading(false);
            resultGrid.UnSelectAllRow();
        }

        private async void OnResultsChangedAsync(IList<QCAlphaResultDTO> results)
        {
            try
            {
                resultGrid.SetLoading(true);
                await ExportResultsAsync(results);
                ResetResults(results);
            }
            catch (Exception ex)
            {
                // This handler is async void, so a failure is shown to the user here and the rest
                // of the program is not told about it.
                XtraMessageBox.Show(ex.Message);
            }
            finally
            {
                // Loading is cleared again here so a failed export does not leave the grid stuck
                // in the loading state.
                resultGrid.SetLoading(false);
                resultGrid.RefreshRows();
            }
        }

        private void ScheduleRefresh()
        {
            InvokeOnUiThread3(new Action(NotifySelectedRows));
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
