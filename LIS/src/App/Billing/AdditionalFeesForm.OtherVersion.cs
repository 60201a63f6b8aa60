// Another version's members of AdditionalFeesForm: they use ConfirmPendingResults, which exists nowhere; nothing in the program calls them. Out of the build (README).
namespace App.Billing {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevExpress.XtraSplashScreen;
    using LIS.Automapper;
    using MIVITIX.Core.BusinessLogic.Services.Results.Pathology;
    using MIVITIX.Core.DataTransferObjects.Results.Pathology;
    using MIVITIX.LIS.Logging.NLog;
    internal partial class AdditionalFeesForm : ResultEntryForm3 {
        private async Task<IEnumerable<int>> GetOrderIdsAsync(
            IEnumerable<AdditionalFeeItem> items) {
            var itemList = items.ToList();
            // An empty selection returns no ids without prompting or saving.
            if (!itemList.Any()) {
                return Enumerable.Empty<int>();
            }
            // Only results with unsaved changes are sent; unchanged ones are filtered out here.
            var results = itemList.SelectMany(_ => _.Results).Cast<PathologyResult2>().Where(_ => _.HasChanges).ToList();
            if (!this.ConfirmPendingResults(results)) {
                return Enumerable.Empty<int>();
            }
            SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Description, ResourceStrings.GetString2(397100));
            // All changed results are saved as one batch, so the ids are returned only if the
            // whole batch succeeds.
            if (await this.ConfirmPendingAsync(results)) {
                return itemList.Select(_ => _.Id);
            }
            MessageDialogs.ShowMessage(
                LIS.Properties.Resources.ResultEntryAlertResultSaveFailed,
                ReviewStage.Draft, MessageBoxButtons.OK, "", ParentForm);
            return Enumerable.Empty<int>();
        }
        private async void ReloadOrders() {
            // The button stays disabled while saving so the same orders cannot be submitted twice.
            MinusOrderButton.Enabled = false;
            var items = this.OrderData.GetSelectedRowObjects<AdditionalFeeItem>().ToList();
            var results = items.SelectMany(_ => _.Results).Cast<PathologyResult2>().ToList();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(214342), ResourceStrings.GetString2(397227), false, false, ParentFormState.Unlocked);
            bool saved = await this.GetOrderIdsAsync(items)
                .ContinueWith(this.IsCompletedWithAny);
            SplashHelper.CloseSplash(true);
            MinusOrderButton.Enabled = this.OrderData.HasSelection;
        }
        private async Task<bool> ConfirmPendingAsync(IEnumerable<PathologyResult2> results) {
            var resultList = results.ToList();
            if (!resultList.Any()) {
                // Nothing to save counts as success, so callers still get the order ids.
                return true;
            }
            try {
                using var service =
                    this.ProviderService.Create<ResultPathologyServices>();
                var resultDtos = LISMapper.Instance.Mapper
                    .Map<IEnumerable<PathologyResult2>, IEnumerable<ResultPathologyDTO>>(resultList
                        .ToList());
                await Task.Run(() =>
                    service.Save(resultDtos));
                return true;
            } catch (Exception ex) {
                LISLogger.WriteErrorLog(ex, null);
                return false;
            }
        }
        private bool IsCompletedWithAny(System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<int>> task)
        {
            // task.Result is read only after IsCompleted, so this never blocks; a faulted task
            // would throw here.
            return task.IsCompleted && this.TryBuildResults(System.Linq.Enumerable.ToList<int>(task.Result));
        }
    }
}
