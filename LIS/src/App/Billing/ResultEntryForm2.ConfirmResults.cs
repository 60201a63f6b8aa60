/*
 * Confirms edited results for the orders shown in the grid. Grid rows are grouped by set id, and
 * each group's matching entries in Orders are merged into one cloned order. Results flagged as
 * updated get their valid run marked, a splash form is shown, and ConfirmUpdate decides whether
 * saving goes ahead. Saving runs through SaveOrdersAsync, and ValidateCompletedTask handles the
 * finished task. The three save helpers share one pattern: they return true at once on empty
 * input, run the service call on a thread-pool thread inside a using block, and log any exception
 * and return false.
 */
using DevExpress.XtraSplashScreen;
using LIS.Automapper;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Results.Standard;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Standard;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
namespace App.Billing
{
internal partial class ResultEntryForm2 : ResultEntryForm3
{
private async void ConfirmOrderResults()
{
    // The button stays disabled while confirming; it is re-enabled on cancel, and after saving
    // only if grid rows remain.
    MinusOrderButton.Enabled = false;
    List<IGrouping<int, PatientOrder>> groups = OrderData.GetRows<PatientOrder>().GroupBy(DelegateCache.Instance.GetSetId).ToList();
    List<RatioOrderResult> mergedOrders = new List<RatioOrderResult>();
    foreach (IGrouping<int, PatientOrder> group in groups)
    {
        GroupFilter filter = new GroupFilter();
        filter.OrderGroup = group;
        // Only groups with at least one matching order produce a merged order; groups with none
        // are dropped.
        List<RatioOrderResult> matches = Orders.Where(filter.MatchesGroupKey).ToList();
        if (matches.Any())
        {
            // The clone keeps the first match's order fields, and its Results become the union of
            // every match's results and ratio results. For example, matches holding 3 and 2
            // results plus 1 ratio result give at most 6 entries, because Union removes equal
            // items.
            RatioOrderResult merged = (RatioOrderResult)matches.First().Clone();
            merged.Results = matches.SelectMany(DelegateCache.Instance.GetAllResults2).Cast<ResultStandardItem>().Union(matches.SelectMany(DelegateCache.Instance.GetRatioResults)).Cast<EditableResult>().ToList();
            mergedOrders.Add(merged);
        }
    }

    // Only results that IsUpdatedFlag accepts are confirmed.
    List<ResultStandardItem> updatedResults = mergedOrders.SelectMany(DelegateCache.Instance.GetResultsSource).Cast<ResultStandardItem>().Where(DelegateCache.Instance.IsUpdatedFlag).ToList();
    foreach (ResultStandardItem result in updatedResults)
    {
        result.ValidRun.IsTheOne = true;
    }

    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(214342), ResourceStrings.GetString2(397227), false, false, ParentFormState.Locked);
    // When ConfirmUpdate returns false, nothing is saved.
    if (!ConfirmUpdate(updatedResults))
    {
        MinusOrderButton.Enabled = true;
        return;
    }

    // The splash closes only after ValidateCompletedTask has processed the finished save.
    await SaveOrdersAsync(mergedOrders).ContinueWith<bool>(ValidateCompletedTask);
    SplashHelper.CloseSplash(true);
    MinusOrderButton.Enabled = OrderData.HasAnyRows();
}

private async Task<bool> SaveCommentsAsync(IEnumerable<OrderInternalCommentDTO> comments)
{
    CommentHolder holder = new CommentHolder();
    holder.Comments = comments.ToList();
    // Empty input counts as success, and no service is created.
    if (!holder.Comments.Any())
    {
        return true;
    }

    try
    {
        // The service is assigned to holder so SaveComments can use it, and it is disposed once
        // the background call finishes.
        using (holder.OrderServices = ProviderService.Create<OrderServices>())
        {
            await Task.Run(() => holder.SaveComments());
        }
    }
    catch (Exception ex)
    {
        // Exceptions, including those from creating the service, are logged and reported as false
        // instead of being rethrown.
        LISLogger.WriteErrorLog(ex, null);
        return false;
    }

    return true;
}

private async Task<bool> ConfirmResultsAsync(IEnumerable<ResultStandardItem> results)
{
    // The cast runs outside the try block, so an item that is not a TestResultItem throws to the
    // caller instead of returning false.
    List<TestResultItem> items = results.Cast<TestResultItem>().ToList();
    if (!items.Any())
    {
        return true;
    }

    try
    {
        ResultStandardSaver saver = new ResultStandardSaver();
        // Items are mapped to DTOs before the service is opened.
        saver.Results = LISMapper.Instance.Mapper.Map<IEnumerable<TestResultItem>, IEnumerable<ResultStandardDTO>>(items).ToList();
        using (saver.ResultServices = ProviderService.Create<ResultStandardServices>())
        {
            await Task.Run(() => saver.SaveResults());
        }
    }
    catch (Exception ex)
    {
        LISLogger.WriteErrorLog(ex, null);
        return false;
    }

    return true;
}

private async Task<bool> SaveTestRunsAsync(IEnumerable<ResultStandardItem> testRuns)
{
    List<ResultStandardItem> items = testRuns.ToList();
    if (!items.Any())
    {
        return true;
    }

    try
    {
        RunSaver saver = new RunSaver();
        saver.Runs = new List<TestRunDTO>();
        foreach (ResultStandardItem p in items)
        {
            // Id becomes 0 when ValidRunId is null. Each current value is sent together with its
            // Source counterpart.
            TestRunDTO s = new TestRunDTO
            {
                Id = p.ValidRunId.GetValueOrDefault(), Symbol = p.Symbol, Result = p.Result, SpecialResult = p.SpecialResult, Flag = p.Flag, Cutoff = p.CutOff, ReportAs = p.ReportAs, DeltaCheckId = p.DeltaCheckId, Comments = p.Comments, Active = p.Active, SourceSymbol = p.SourceSymbol, SourceResult = p.SourceResult, SourceSpecialResult = p.SourceSpecialResult, SourceFlag = p.SourceFlag, SourceCutOff = p.SourceCutOff, SourceReportAs = p.SourceReportAs, SourceComments = p.SourceComment, SourceDeltaCheckId = p.SourceDeltaCheckId, SourceActive = p.SourceActive
            };
            saver.Runs.Add(s);
        }

        using (saver.ResultServices = ProviderService.Create<ResultStandardServices>())
        {
            await Task.Run(() => saver.SaveRuns());
        }
    }
    catch (Exception ex)
    {
        LISLogger.WriteErrorLog(ex, null);
        return false;
    }

    return true;
}
}
}
