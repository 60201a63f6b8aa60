using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Results.Standard;
using MIVITIX.Core.DataTransferObjects.Results;

namespace App.Billing
{
    internal partial class ResultEntryForm : ResultEntryForm3
    {
        private async Task ApplyCommentChanges(UpdatedResultAdditionalInfoDTO dto)
        {
            // Get selected results
            var tests = ResultData.GetSelectedRowObjects<TestResultItem>().ToList();

            // An empty selection returns before any service is created.
            if (tests.Any() == false)
            {
                return;
            }

            // Several selected results can share one order, so order ids are de-duplicated.
            var orderIds = tests.Select(s => s.OrderId).Distinct().ToList();
            var resultIds = tests.Select(s => s.ItemId).ToList();
            // Results in the same orders that have ratio formulas tied to the selected ids are
            // loaded as well, since a comment change on a selected result can affect them.
            var extraResultIds = orders
                .Where(o => ContainsResultId(o, resultIds))
                .SelectMany(o => o.Results)
                .Where(r => HasRatioFormulas(r, resultIds))
                .Select(r => r.TestResultId)
                .ToList();

            using (var resultServices = ProviderService.Create<ResultStandardServices>())
            {
                // Marked results are rerun before loading, so the reload below returns their rerun
                // values rather than the earlier ones.
                await Task.Run(() => RerunMarkedResults(resultServices, tests));

                var results = await Task.Run(() => LoadResults(resultServices, orderIds, resultIds, extraResultIds));

                var testGroups = results.GroupBy(g => g.OrderId).ToList();

                using (var orderServices = ProviderService.Create<OrderServices>())
                {
                    // Only orders that returned results have a group key here, so an order with
                    // none gets no internal comments fetched.
                    var comments = await Task.Run(() =>
                        orderServices.GetInternalCommentsByOrderIds(
                            testGroups.Select(s => s.Key).ToList()));

                    // Action to evaluate and apply comment changes
                    InvokeOnUiThread3(() => SaveResults(resultServices, dto, tests, testGroups, comments));
                }
            }
        }

        private async Task<IEnumerable<int>> CollectEntryIdsAsync(IEnumerable<PatientOrder> sequence)
        {
            var sections = sequence.ToList();

            // With no orders, no progress text is sent and nothing is saved.
            if (!sections.Any())
            {
                return Enumerable.Empty<int>();
            }

            SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Description, ResourceStrings.GetString2(397100));

            // Cast throws if any result is not a TestResultItem.
            var changedResults = sections
                .SelectMany(o => o.Results)
                .Cast<TestResultItem>()
                .Where(r => r.HasChanges)
                .ToList();

            // If results fail to save, internal comments are not saved and no ids are returned.
            if (!await ConfirmResultsAsync(changedResults))
            {
                MessageDialogs.ShowMessage(Resources.ResultEntryAlertResultSaveFailed, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                return Enumerable.Empty<int>();
            }

            SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Description, ResourceStrings.GetString2(397129));

            var internalComments = sections.SelectMany(o => o.InternalComments).ToList();

            if (!await SaveInternalCommentsAsync(internalComments))
            {
                MessageDialogs.ShowMessage(Resources.ResultEntryAlertInternalCommentSaveFailed, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                return Enumerable.Empty<int>();
            }

            SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Description, ResourceStrings.GetString2(397178));

            // Reflex rules run only after both saves have succeeded.
            if (Preferences.ApplyReflexRules)
            {
                await ProcessOrderDataAsync(sections);
            }

            return sections.Select(o => o.OrderItemId);
        }
    }
}
