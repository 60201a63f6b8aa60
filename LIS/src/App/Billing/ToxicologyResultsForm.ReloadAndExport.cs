/*
 * Helpers for the toxicology results form: small holder classes keep the state for a reload, a
 * result filter, an order load pass and a scan-mode change, and the form's methods create the
 * form, export results and save edits. The load pass brackets its grid changes between
 * BeginUpdate2 and EndUpdate3 and only hands order ids to ResultLoader3 after the grid update
 * ends. Export and save do their slow work off the UI thread through Task.Run and return to the
 * form afterwards.
 */
#pragma warning disable CS1591
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevExpress.XtraSplashScreen;
    using LIS.Properties;
    using MIVITIX.Core.BusinessLogic.Services.Results.Toxicology;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Zebra.Scanners.Enums;

    internal partial class ToxicologyResultsForm : ResultEntryForm3
    {
        /// <summary>
        /// Holds the owner form and test ids so a later reload can call LoadTests with them and the
        /// flag set to true.
        /// </summary>
        private sealed class ReloadContext
        {
            public ToxicologyResultsForm Owner;
            public List<int> TestIds;

            internal void Reload()
            {
                Owner.LoadTests(TestIds, true);
            }
        }

        private sealed class SelectionClosure
        {
            public List<int> TestIds;

            /// <summary>
            /// A result passes only when its TestId is in TestIds and its status is not Cancelled;
            /// an id outside the list returns false whatever its status.
            /// </summary>
            internal bool IsLoadable(EditableResult result)
            {
                if (TestIds.Contains(result.TestId))
                {
                    return result.Status != TestStatus.Cancelled;
                }
                return false;
            }
        }

        private sealed class LoadSortContext
        {
            public ToxicologyResultsForm Owner;
            public IEnumerable<PatientOrder> Results;

            /// <summary>
            /// Orders are visited from highest to lowest result id, so selectable ids are queued in
            /// that order; row reindexing is skipped once a barcode has been received.
            /// </summary>
            internal void BuildLoadList()
            {
                List<int> orderIds = new List<int>();
                Owner.OrderData.BeginUpdate2();
                foreach (PatientOrder order in Results.OrderByDescending(DelegateCache2.Instance.GetResultId))
                {
                    if (Owner.IsOrderSelectable(order))
                    {
                        orderIds.Add(order.Id);
                    }
                }
                if (!Owner.barcodeReceived)
                {
                    Owner.ReindexRows();
                }
                Owner.OrderData.EndUpdate3();
                // Runs after EndUpdate3, so loading starts only once the grid update has ended.
                Owner.ResultLoader3.AddToLoad(orderIds);
            }

            internal void RefreshView()
            {
                Owner.OrderData.EndUpdate3();
            }
        }

        private sealed class PnPEventClosure
        {
            public ToxicologyResultsForm Owner;
            public PnPEventType EventType;

            internal void ApplyScanMode()
            {
                BillingReportControl reportControl = Owner.OrderData;
                // Attached gives ascending order; any other event type gives descending.
                reportControl.ReportOptions = EventType != PnPEventType.Attached ? SortOrder2.Descending : SortOrder2.Ascending;
            }
        }

        private sealed class CodeFilter
        {
            public string FilePath;
        }

        /// <summary>
        /// A null second or fallback list becomes empty before loading, while first is passed on as
        /// given; the form is returned only after LoadResultsAsync completes.
        /// </summary>
        public static async Task<ToxicologyResultsForm> CreateAsync(SelectionOptions context, IEnumerable<int> first, IEnumerable<int> second, IEnumerable<int> fallback)
        {
            ToxicologyResultsForm presenter = new ToxicologyResultsForm(context);
            await presenter.LoadResultsAsync(first, second ?? Enumerable.Empty<int>(), fallback ?? Enumerable.Empty<int>());
            return presenter;
        }

        private async void ExportResults()
        {
            ExportFilenameClosure exportClosure = new ExportFilenameClosure();
            // The splash locks the form while the export file name is worked out on a worker
            // thread.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(397359), false, false, ParentFormState.Locked);
            exportClosure.ResultService = ProviderService.Create<ResultToxicologyServices>();
            using (exportClosure.ResultService)
            {
                string fileName = await Task.Run<string>(exportClosure.GetExportFilename);
                // The splash is closed before the save dialog opens; if the user cancels, the
                // method returns with no splash left and the service still disposed by the using
                // block.
                SplashHelper.CloseSplash(true);
                SaveFileDialog dialog = new SaveFileDialog
                {
                    FileName = fileName,
                    DefaultExt = ResourceStrings.GetString2(397398),
                    Filter = ResourceStrings.GetString2(397407)
                };
                if (WinFormsHelpers.ShowCommonDialog(dialog, this) != DialogResult.OK)
                {
                    return;
                }
                string path = dialog.FileName;
                dialog.Dispose();
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                if (!await ExportToFileAsync(path))
                {
                    // Shown when ExportToFileAsync reports false; the splash is closed afterwards
                    // in either case.
                    MessageDialogs.ShowMessage(Resources.ResultEntryToxExportAlert, ReviewStage.Submitted, MessageBoxButtons.OK, "", this, Array.Empty<object>());
                }
                SplashHelper.CloseSplash(true);
            }
        }

        private async void SaveResultButton_Click(object sender, EventArgs e)
        {
            BarcodeSaveClosure saveClosure = new BarcodeSaveClosure();
            saveClosure.Form = this;
            // The selected rows are captured once, before the switch, and the same list is edited
            // and then saved.
            saveClosure.ToxicologyResults = ResultData.GetSelectedRowObjects<ToxicologyResult2>().ToList();
            switch (currentState)
            {
                case ReviewStatus.Approved:
                    string text = commentTextEdit.Text.Trim();
                    // If the text does not parse as a decimal, the rows keep their values, yet the
                    // save below still runs.
                    if (decimal.TryParse(text, out decimal value))
                    {
                        foreach (ToxicologyResult2 result in saveClosure.ToxicologyResults)
                        {
                            result.DecimalResult = value;
                            result.Comments = CommentPanel.CommentsText.Trim();
                        }
                    }
                    break;
                case ReviewStatus.Rejected:
                    // A null combo value becomes an empty string, so ReportAs is always set for
                    // every selected row.
                    string reportAs = comboBox.EditValue?.ToString().Trim() ?? string.Empty;
                    foreach (ToxicologyResult2 result in saveClosure.ToxicologyResults)
                    {
                        result.ReportAs = reportAs;
                        result.Comments = CommentPanel.CommentsText.Trim();
                    }
                    break;
                default:
                    // In any other state the handler returns without saving.
                    return;
            }
            // The save runs on the thread pool with CancelSource's token; the inputs are cleared
            // and the result grid reset and refreshed only after it finishes.
            await Task.Run(new Action(saveClosure.SaveToxicologyResults), CancelSource.Token);
            ClearInputs();
            ResultData.ResetEngine();
            ResultData.RefreshEngine(true);
        }
    }
}
#pragma warning restore CS1591
