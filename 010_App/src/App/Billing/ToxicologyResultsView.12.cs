using DevExpress.XtraSplashScreen;
using LIS.Automapper;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Results;
using MIVITIX.Core.BusinessLogic.Services.Results.Toxicology;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class ToxicologyResultsView : ResultEntryForm3
    {
        private async void uiLockout_Click(object sender, EventArgs e)
        {
            // Disabled for the whole operation so a second click cannot start a parallel save.
            MinusOrderButton.Enabled = false;

            // Grouping by RowHandle gives one group per grid row, even when the selection holds
            // the same row more than once.
            var uiListRunInProgress = OrderData.GetSelectedRowObjects<PatientOrder>().GroupBy(x => x.RowHandle).ToList();

            var listTestWithRunCurrentCheck = new List<OrderResultEntity>();
            foreach (var row in uiListRunInProgress)
            {
                // Entries sharing the selected row handle are merged into one item, so several
                // entries for one row become a single save unit.
                var check = comments.Where(x => x.RowHandle == row.Key).ToList();
                if (check.Any())
                {
                    var item = (OrderResultEntity)check.First().Clone();

                    // Union joins each result with its clone, so a result is dropped only when
                    // equality treats it as the same as its clone; the merged list goes on the
                    // clone of the first entry.
                    item.Results = check.SelectMany(x => x.Results).Cast<ResultToxicology>()
                        .Union(check.SelectMany(x => x.Results.Select(y => (ResultToxicology)y.Clone())))
                        .Cast<EditableResult>()
                        .ToList();
                    listTestWithRunCurrentCheck.Add(item);
                }
            }

            // Only results flagged IsTheOne are treated as the chosen runs; these come from the
            // merged lists, so duplicates kept by Union appear here too.
            var lockoutRuns = listTestWithRunCurrentCheck.SelectMany(x => x.Results).Cast<ResultToxicology>().Where(x => x.IsTheOne).ToList();

            foreach (var run in lockoutRuns)
            {
                // The flag is copied onto each run's ValidRun so the pre-save check and the save
                // see the chosen run marked.
                run.ValidRun.IsTheOne = true;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(214342), ResourceStrings.GetString2(397227), false, false, ParentFormState.Locked);

            var isValid = this.RunPreSaveChecks(lockoutRuns);

            // A failed pre-save check returns with the splash still shown; only the button is
            // re-enabled here.
            if (!isValid)
            {
                MinusOrderButton.Enabled = true;
                return;
            }

            // The continuation maps the save task to a bool through IsTaskResultValid; the splash
            // closes and the button state is restored only after that completes.
            var saveSuccessfully = await this.GetEntryIdsAsync(listTestWithRunCurrentCheck).ContinueWith<bool>(IsTaskResultValid);
            SplashHelper.CloseSplash(true);
            // Re-enabled only when the order data is still editable.
            MinusOrderButton.Enabled = OrderData.IsEditable;
        }

        private async Task<bool> SaveData(IEnumerable<ResultToxicology> toxicologyRows)
        {
            // Every row must be a ToxicologyResult2; any other ResultToxicology makes Cast throw
            // here, outside the try, so the caller's task faults instead of returning false.
            var items = toxicologyRows.Cast<ToxicologyResult2>().ToList();

            // An empty input counts as a success and makes no service call.
            if (!items.Any())
            {
                return true;
            }

            // Update result Toxicology
            try
            {
                var results = LISMapper.Instance.Mapper
                    .Map<IEnumerable<ToxicologyResult2>, IEnumerable<ResultToxicologyDTO>>(items).ToList();

                using (var resultServices = ProviderService.Create<ResultToxicologyServices>())
                {
                    // The blocking service call runs off the UI thread; the service is disposed
                    // once it finishes or throws.
                    await Task.Run(() => resultServices.SubmitData(results));
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and reported as false instead of being rethrown.
                LISLogger.WriteErrorLog(ex);
                return false;
            }

            return true;
        }

        private async Task<bool> SaveValidRunData(IEnumerable<ResultToxicology> testRuns)
        {
            var items = testRuns.ToList();

            if (!items.Any())
            {
                return true;
            }

            // Update result Toxicology
            try
            {
                var check = items.Select(x => new TestRunDTO()
                {
                    Id = x.ValidRunId ?? 0,
                    Symbol = x.Symbol,
                    Result = x.Result,
                    SpecialResult = x.SpecialResult,
                    Flag = x.Flag,
                    Cutoff = x.CutOff,
                    ReportAs = x.ReportAs,
                    DeltaCheckId = x.DeltaCheckId,
                    ToxicologyVerificationValue = x.ToxicologyVerificationValue,
                    Comments = x.Comments,
                    Active = x.Active,
                    SourceSymbol = x.SourceSymbol,
                    SourceResult = x.SourceResult,
                    SourceSpecialResult = x.SourceSpecialResult,
                    SourceFlag = x.SourceFlag,
                    SourceCutOff = x.SourceCutOff,
                    SourceReportAs = x.SourceReportAs,
                    SourceComments = x.SourceComment,
                    SourceDeltaCheckId = x.SourceDeltaCheckId,
                    SourceToxicologyVerificationValue = x.SourceToxicologyVerificationValue,
                    SourceActive = x.SourceActive,
                }).ToList();

                using (var resultServices = ProviderService.Create<ResultToxicologyServices>())
                {
                    await Task.Run(() => resultServices.SubmitData(check));
                }
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex);
                return false;
            }

            return true;
        }

        private async Task<bool> SaveInternalComment(IEnumerable<OrderInternalCommentDTO> comments)
        {
            var commentToSave = comments.ToList();

            // If the list is empty, return true
            if (!commentToSave.Any())
            {
                return true;
            }

            try
            {
                using (var serviceOrder = ProviderService.Create<OrderServices>())
                {
                    await Task.Run(() => serviceOrder.AddOrUpdateInternalComments(commentToSave));
                }
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex);
                return false;
            }

            return true;
        }
    }
}
