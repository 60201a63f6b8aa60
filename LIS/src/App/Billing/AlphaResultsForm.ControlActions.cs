/*
 * Holds the quality-control actions of the results form: opening the control or lot editor, saving
 * results for chosen controls, and walking a result list to ask the user about missing
 * definitions. ReviewMissingDefinitions is the entry point for the prompts, and its No answers
 * hand off to EditControlAsync or ApplyRangeAsync. Each editor path follows the same order: show a
 * splash while the dialog is built, close the splash before the modal dialog appears, then show it
 * again while SaveResultsAsync runs. After saving, the path clears the grid selection and the
 * result grid.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.QC.QCControls;
using MIVITIX.Core.DataTransferObjects.QC.QCResult;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class AlphaResultsForm : ScannerForm
    {
        /// <summary>
        /// Opens the lot editor for lotId. Results for controlId are saved and the grids reset only
        /// when the dialog ends with OK, so cancelling leaves everything as it was.
        /// </summary>
        private async void ApplyRangeAsync(int lotId, int controlId)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(400201), false, false, ParentFormState.Locked);
            using (QcLotEditForm dialog = new QcLotEditForm())
            {
                // The splash covers only the editor's construction; it is closed here so it is not
                // up while the modal dialog waits for the user.
                SplashHelper.CloseSplash(true);
                dialog.Content.SetCount(lotId);
                WinFormsHelpers.ShowDialogTracked(dialog, this);
                if (dialog.DialogResult == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                    await this.SaveResultsAsync(new int[] { controlId });
                    this.controlResultGrid.UnSelectAllRow();
                    this.resultGrid.Clear();
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        /// <summary>
        /// Unlike ApplyRangeAsync, this saves the results for itemId and resets both grids whatever
        /// the dialog returns, including a cancel.
        /// </summary>
        private async Task EditControlAsync(int itemId)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(400201), false, false, ParentFormState.Locked);
            using (QCControlEditor editor = new QCControlEditor())
            {
                SplashHelper.CloseSplash(true);
                editor.Content.SetCount(itemId);
                WinFormsHelpers.ShowDialogTracked(editor, this);
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                await this.SaveResultsAsync(new int[] { itemId });
                this.controlResultGrid.UnSelectAllRow();
                this.resultGrid.Clear();
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Saves the rows returned by controlResults.GetRows(), passing their Id values. If there
        /// are no rows, an empty id array is passed.
        /// </summary>
        private async void OnSaveSelected(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(400232), false, false, ParentFormState.Locked);
            IEnumerable<QCControlAlphaResultDTO> selectedRows = this.controlResults.GetRows();
            await this.SaveResultsAsync(selectedRows.Select((QCControlAlphaResultDTO row) => row.Id).ToArray());
            SplashHelper.CloseSplash(true);
        }

        private async Task ReloadControlResultsAsync(IEnumerable<int> controlIds)
        {
            // Copies the ids into a list, so the incoming sequence is enumerated only once before
            // the load.
            List<int> ids = controlIds.ToList<int>();
            this.InvokeOnUiThread3(delegate
            {
                SplashHelper.CloseSplash(true);
            });
            List<QCControlAlphaResultDTO> controls = await this.LoadControlResultsAsync(ids);
            this.InvokeOnUiThread3(delegate
            {
                SplashHelper.CloseSplash(true);
            });
            // The grid is refreshed through ScheduleRefresh rather than directly in this method.
            this.ScheduleRefresh();
        }

        /// <summary>
        /// Checks each result in order and stops at the first No or Cancel. For example, a result
        /// with MissingTest true and MissingLot false gets the test-only text. Yes moves on to the
        /// next result, No opens the matching editor and ends the walk, and Cancel ends the walk
        /// without opening anything.
        /// </summary>
        private async void ReviewMissingDefinitions(IList<QCAlphaResultDTO> results)
        {
            IEnumerator<QCAlphaResultDTO> enumerator = results.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    QCAlphaResultDTO qcalphaResultDTO = enumerator.Current;
                    if (qcalphaResultDTO.MissingTest || qcalphaResultDTO.MissingLot)
                    {
                        string text;
                        if (qcalphaResultDTO.MissingTest && qcalphaResultDTO.MissingLot)
                        {
                            text = ResourceStrings.GetString2(267412);
                        }
                        else if (qcalphaResultDTO.MissingTest)
                        {
                            text = ResourceStrings.GetString2(64706);
                        }
                        else
                        {
                            text = ResourceStrings.GetString2(267405);
                        }
                        string missingDescription = text;
                        // The title is a prefix plus the missing-item text; the body repeats that
                        // text and ends with the control's name.
                        DialogResult answer = new MessageDialog2(ResourceStrings.GetString2(267437) + missingDescription, ResourceStrings.GetString2(267470) + missingDescription + ResourceStrings.GetString2(267545) + qcalphaResultDTO.ControlName, MessageBoxButtons.YesNoCancel, SystemIcons.Warning, ResourceStrings.GetString2(137237), ResourceStrings.GetString2(161678), ResourceStrings.GetString2(106295), null, null, SwitchState.Off).ShowOwnedDialog(this);
                        if (answer == DialogResult.Cancel)
                        {
                            return;
                        }
                        if (answer == DialogResult.Yes)
                        {
                            // Skipping here also skips the MissingLotTest check for this same
                            // result.
                            continue;
                        }
                        if (answer == DialogResult.No)
                        {
                            await this.EditControlAsync(qcalphaResultDTO.ControlId);
                            return;
                        }
                    }
                    // Reached only when the result has neither MissingTest nor MissingLot, or when
                    // the first answer was not Yes, No or Cancel.
                    if (qcalphaResultDTO.MissingLotTest)
                    {
                        // string.Concat over objects turns MissingLotTests into text with its
                        // ToString before joining it with the lot number.
                        DialogResult answer = new MessageDialog2(ResourceStrings.GetString2(267570), string.Concat(new object[]
                        {
                            ResourceStrings.GetString2(267623),
                            qcalphaResultDTO.MissingLotTests,
                            ResourceStrings.GetString2(267672),
                            qcalphaResultDTO.QcLotDto.LotNumber
                        }), MessageBoxButtons.YesNoCancel, SystemIcons.Warning, ResourceStrings.GetString2(137237), ResourceStrings.GetString2(161678), ResourceStrings.GetString2(106295), null, null, SwitchState.Off).ShowOwnedDialog(this);
                        if (answer == DialogResult.Cancel)
                        {
                            return;
                        }
                        if (answer == DialogResult.No)
                        {
                            // Not awaited: the walk ends as soon as the lot editor is started.
                            this.ApplyRangeAsync(qcalphaResultDTO.QcLotDto.Id, qcalphaResultDTO.ControlId);
                            return;
                        }
                    }
                }
            }
            finally
            {
                // The explicit finally gives the same disposal as a foreach, and it also runs on
                // the early returns inside the loop.
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }
        }

        private async void OnViewResults(object sender, EventArgs e)
        {
            // Single throws unless exactly one row id is selected, so this action needs a single
            // selection.
            int controlId = this.controlResults.GetRowIds().Single<int>();
            await this.EditControlAsync(controlId);
        }
    }
}
