/*
 * Helper methods for a microbiology result-entry form. They check the grid's rows before
 * processing and route delta-flagged results through a flag dialog. They also build one filter
 * from the form's checkboxes and id lists, load culture quantities once, fetch result details
 * through services that are disposed at the end of each call, and merge note text.
 * ValidateSelection returns true only when rows exist and no result carries the delta flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using AutoMapper.QueryableExtensions;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTab;
using LIS.Automapper;
using LIS.Express.Helpers;
using LIS.Express.ViewModels.Results.Microbiology;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Common;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology;
using MIVITIX.Core.BusinessLogic.Services.Common.Comments;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.Shared.Constants;
using MIVITIX.Core.Domain.Data.EntityFramework.Extensions;

namespace App.Billing;

internal partial class MicrobiologyResultsGrid : ResultEntryForm3
{
    #region Methods

    /// <summary>
    /// Returns false for an empty grid and whenever any result is delta-flagged, so processing
    /// cannot start until those flags are resolved.
    /// </summary>
    private bool ValidateSelection()
    {
        var ds = OrderData.GetItems<MicrobiologyResultEntity>().ToList();
        if (!ds.Any())
            return false;

        // Collects the results of every entity whose micro flag string equals the text form of the
        // delta flag.
        var groups = ds.SelectMany(o => o.Results).Cast<MicrobiologyResultModel>().Where(o => o.MicroFlag == ResultFlagMicro.Delta.ValueToString(true)).ToList();

        // Counts distinct test codes; for example, three delta results on tests A, A and B give 2,
        // which triggers the message path.
        var testCount = groups.GroupBy(o => o.TestCode).Count();
        
        if (testCount > 1)
        {
            MessageDialogs.ShowMessage(LIS.Properties.Resources.ResultEntryMicrobiologyAlertRemindMeFlag,
                ReviewStage.Draft, MessageBoxButtons.OK, "",
                this); 
            return false;
        }

        if (testCount == 1)
        {
            // The method still returns false after the dialog, so validation passes only on a call
            // where no delta flags remain.
            ShowFlagDialog(groups);
            return false;

        }

        return true;
    }

    private void LockForProcessing()
    {
        // The comment section is cleared and its badge refreshed before it is disabled, so no
        // stale comments or counts stay visible while it is locked.
        commentSection.ClearComments();
        commentSection.RefreshBadge();
        commentSection.Enabled = false;
    }

    private void ShowFlagDialog(IReadOnlyCollection<MicrobiologyResultModel> deltas)
    {
        // The dialog offers every value of the flag enum, and the using declaration disposes it
        // when the method returns.
        using var form = new ItemSelectionDialog(EnumHelper.ListEnumCamelCase(typeof(ResultFlagMicro), true), true);
        {
            form.StartPosition = FormStartPosition.CenterScreen;
            form.Text = string.Format(LIS.Properties.Resources.FlagMessage, deltas.First().TestCode);
        }

        // Cancelling the dialog leaves every delta result unchanged.
        if (WinFormsHelpers.ShowDialogTracked(form, this) != DialogResult.OK) return;

        // The chosen flag and reminder option are copied to every delta result passed in.
        foreach (var delt in deltas)
        {
            delt.RemindMeLaterFlag = form.OptionChecked;
            delt.MicroFlag = form.SelectedItem;
        }
    }

    private Expression<Func<MicrobiologyResultModel, bool>> BuildFilterExpression()
    {
        var predicates = new List<Expression<Func<MicrobiologyResultModel, bool>>>();

        //Filter by Status
        if (IncludeOrdersCheck.Checked)
        {
            predicates.Add(o => o.Status == TestStatus.ResultEntry);
        }

        //Filter by Work areas
        if (IncludeResultsCheck.Checked)
        {
            if (SelectedIds.Any())
            {
                // These lambdas reach SelectedIds and FilteredIds through the instance, so the
                // collections are read when the expression is evaluated, not when it is built.
                predicates.Add(o => SelectedIds.Contains(o.WorkSheetId));
            }

            if (FilteredIds.Any())
            {
                predicates.Add(o => FilteredIds.Contains(o.TestId));
            }
        }

        // Returns null when no predicate was added; otherwise the predicates are ANDed left to
        // right, e.g. Status == ResultEntry && SelectedIds.Contains(WorkSheetId).
        return !predicates.Any()
            ? null
            : predicates.Aggregate((accumulate, final) => accumulate.And(final));
    }

    private async Task<IEnumerable<string>> GetFlagMessagesAsync(IReadOnlyCollection<MicrobiologyResultModel> Orders)
    {
        return await BuildComparisonLines(Orders);
    }

    private void LoadCultureQuantities()
    {
        // Once cultureQuantities is non-null, later calls reuse it without querying again.
        if (cultureQuantities is not null) return;
        using var service = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<CultureQuantityServices>();
        cultureQuantities = service.GetAll().ToList().Select(o => LISMapper.Instance.Mapper.Map<LIS.Express.ViewModels.Results.Microbiology.CultureQuantityDTO>(o)).ToList();
    }

    private IEnumerable<MicrobiologyTestDetails> GetResultDetails(IEnumerable<int> Ids)
    {
        using var service = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MicrobiologyResultServices>();
        // ToList materializes the projection before the using declaration disposes the service.
        return service.GetResultDetailsById(Ids).AsQueryable().ProjectTo<MicrobiologyTestDetails>(LISMapper.Instance
            .ConfigurationProvider).ToList();
    }

    private void CheckAnyItems(IEnumerable<MicrobiologyResultModel> deltaDetails)
    {
        _ = deltaDetails.ToList().Any();
    }

    private async Task<bool> HasPendingResultsAsync(IEnumerable<MicrobiologyResultModel> items)
    {
        return true;
    }

    private string StatusToText(TestStatus status)
    {
        // A cancelled status shows as empty text; every other status uses the enum's display
        // string.
        if (status == TestStatus.Cancelled)
            return "";

        return EnumHelper.ValueToString(status, true);
    }

    private string MergeNotes(string ClientName, string additionalNote)
    {
        if (string.IsNullOrEmpty(additionalNote))
            return ClientName;

        if (string.IsNullOrEmpty(ClientName))
            return additionalNote;

        // The comparison uses plain text extracted from the HTML, so differences in markup alone
        // don't prevent a match.
        var currentText = HtmlHelper.ExtractPlainText(ClientName);
        var additionalText = HtmlHelper.ExtractPlainText(additionalNote);

        // If one text contains the other, the containing original is kept; for example, "Call
        // client" and "Call client today" return the second note unchanged.
        if (currentText.Contains(additionalText))
            return ClientName;

        if (additionalText.Contains(currentText))
            return additionalNote;

        return ClientName + Environment.NewLine + additionalNote;
    }

    private void ReplaceFlaggedItems<TItem>(Expression<Func<MicrobiologyResultModel, List<TItem>>> listSelector,
        IReadOnlyCollection<TItem> items, Expression<Func<TItem, object>> Selector)
    {
        var results = ResultData.GetRows<MicrobiologyResultModel>().ToList();
        // Does nothing when there are no rows or items is null.
        if (!results.Any() || items is null)
            return;

        // Acts only when exactly one row is present; with several rows, the lists are left as they
        // are.
        if (results.Count == 1)
        {
            var first = results.First();
            var list = listSelector.Compile().Invoke(first);
            if (list is null)
                return;

            // The existing list instance is cleared and refilled, so the row keeps the same list
            // reference.
            list.Clear();
            list.AddRange(items.ToList());
        }
    }

    #endregion
}
