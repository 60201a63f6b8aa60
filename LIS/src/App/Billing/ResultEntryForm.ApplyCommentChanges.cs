/*
 * Applies edited additional-info comments to the grid's selected test results, and processes
 * changed results for a set of orders. ApplyCommentChanges fills a ResultLoader with the
 * selection, then reruns marked results, reloads results and reads order comments on background
 * threads. It passes loader.SaveResults to InvokeOnUiThread3 while both service objects are still
 * open. CollectEntryIdsAsync confirms changed results, saves internal comments and optionally runs
 * reflex processing. It returns the order ids, or an empty sequence when no orders were given or a
 * step fails.
 */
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

            // With no selected rows, nothing is loaded or saved and no services are created.
            if (tests.Any() == false)
            {
                return;
            }

            var loader = new ResultLoader { Page = this, Tests = tests, AdditionalInfo = dto };
            loader.OrderIds = tests.Select(s => s.OrderId).Distinct().ToList();
            loader.ResultIds = tests.Select(s => s.Id).ToList();
            // Collects the ids of results that pass HasRatioFormulas, taken from orders matching
            // ContainsResultId; no Distinct is applied, so they may overlap ResultIds.
            loader.ExtraResultIds = orders
                .Where(loader.ContainsResultId)
                .SelectMany(o => o.Results)
                .Where(loader.HasRatioFormulas)
                .Select(r => r.Id)
                .ToList();

            using (loader.ResultServices = ProviderService.Create<ResultStandardServices>())
            {
                // The rerun is awaited before LoadResults, so the loaded results come after it.
                await Task.Run(loader.RerunMarkedResults);

                var results = await Task.Run(loader.LoadResults);

                // One group per order, e.g. three results from two orders give two groups.
                loader.TestGroups = results.GroupBy(g => g.OrderId).ToList();

                using (var orderServices = ProviderService.Create<OrderServices>())
                {
                    // The loader only borrows orderServices, which is disposed when this block
                    // ends, so the loader must not use it afterward.
                    loader.OrderServices = orderServices;
                    // The internal comments and statuses are read for the selected orders.
                    loader.CommentGroups = await Task.Run(loader.LoadOrderComments);

                    // Action to evaluate and apply comment changes
                    InvokeOnUiThread3(loader.SaveResults);
                }
            }
        }

        private async Task<IEnumerable<int>> CollectEntryIdsAsync(IEnumerable<PatientOrder> sequence)
        {
            var sections = sequence.ToList();

            if (!sections.Any())
            {
                return Enumerable.Empty<int>();
            }

            SplashHelper.SendCommand(ProgressWaitForm.WaitFormCommand.Description, ResourceStrings.GetString2(397100));

            // Cast throws if any result in an order is not a TestResultItem, and only rows with
            // HasChanges go to confirmation.
            var changedResults = sections
                .SelectMany(o => o.Results)
                .Cast<TestResultItem>()
                .Where(r => r.HasChanges)
                .ToList();

            // A failed confirmation stops before internal comments are saved, and the caller gets
            // no ids.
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

            // Reflex processing runs only when this preference is on, after both saves have
            // succeeded.
            if (Preferences.ApplyReflexRules)
            {
                await ProcessOrderDataAsync(sections);
            }

            // Ids are projected lazily from the materialized list, one per order, duplicates
            // included.
            return sections.Select(o => o.Id);
        }
    }
}
