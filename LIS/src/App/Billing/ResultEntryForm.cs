/*
 * Provides a result-entry form for lab orders: two binding lists, one of orders and one of
 * results, are exposed to the base form through overrides. Results are posted one at a time or in
 * a batch through ResultStandardServices, with flags copied from Preferences. Before posting, each
 * result is looked up in the orders list by its OrderId, mapped to service DTOs and sent with its
 * order. Outcomes go back to the bound lists on the UI thread. BuildResultFilter turns the form's
 * check boxes and id sets into one combined predicate, or null when nothing applies.
 */
using MIVITIX.Core.BusinessLogic.Services.Results;
using MIVITIX.Core.BusinessLogic.Services.Results.Standard;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.DeltaCheck;
using MIVITIX.Core.DataTransferObjects.Results.Standard;
using MIVITIX.Core.DataTransferObjects.Settings;
using MIVITIX.Core.Domain.Data.Enums;
using MIVITIX.Core.Shared.Enums;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using LIS.Automapper;
using LIS.Express.Controls;
using LIS.Express.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Data.EntityFramework.Extensions;
using System.Windows.Forms;
using LIS.Properties;

namespace App.Billing
{
    [Area(typeof(ResourceEntry26))]
    internal partial class ResultEntryForm : ResultEntryForm3
    {
        /// <summary>
        /// Created empty in the constructor; it maps a string key to an editor repository item.
        /// </summary>
        private readonly Dictionary<string, RepositoryItem> comboBoxCache;
        /// <summary>
        /// Backs OrderDataSource, and both save paths find a result's parent order here with
        /// SingleOrDefault, so two orders sharing an Id would make that lookup throw.
        /// </summary>
        private BindingList<PatientOrder> orders;
        /// <summary>
        /// Backs ResultDataSource; the single-item save removes a result from this list once it
        /// posts without errors.
        /// </summary>
        private BindingList<TestResultItem> results;
        private ReviewStatus currentState;
        private IContainer components;
        private GroupControl commentGroup;
        private ComboBoxEdit orderComboBox;
        private SimpleButton actionButton;
        private LabelControl titleLabel;
        private LabelControl noteLabel;
        private MemoEdit commentMemo;
        private TextEdit numericEdit;
        private TextEdit orderTextEdit;
        private LabelControl valueLabel;
        private LabelControl unitLabel;
        private FilterHelpIcon entryModel;
        private LabelControl statusLabel;
        protected ExpressCommentPanel commentPanel;
        /// <summary>
        /// The status options
        /// </summary>
        private readonly string[] comboItems = { "", Resources.STATUS_NEW, Resources.STATUS_ANALYTICAL, Resources.STATUS_VALIDATED, Resources.STATUS_DELETED };

        /// <summary>
        /// Each of these strings is resolved from ResourceStrings by numeric key once per form
        /// instance, when its fields are initialised.
        /// </summary>
        private readonly string editItemName = ResourceStrings.GetString2(216397);
        private readonly string deleteItemName = ResourceStrings.GetString2(213274);
        private readonly string commentHeaderText = ResourceStrings.GetString2(216434);
        private readonly string exportItemName = ResourceStrings.GetString2(216520);
        private readonly string emptyEntryMessage = ResourceStrings.GetString2(216485);
        private readonly string closeItemName = ResourceStrings.GetString2(213315);

        /// <summary>
        /// InitializeComponent has to run first, because every later line uses controls it creates.
        /// </summary>
        public ResultEntryForm(SelectionOptions options = SelectionOptions.None)
        {
            InitializeComponent();

            SearchFilter = OrderSearchFilter.WorkList;
            comboBoxCache = new Dictionary<string, RepositoryItem>();
            commentGroup.Enabled = false;
            entryModel.TooltipText = LIS.Properties.Resources.MassResultEntryText;

            ApplyEntryOptions(options);
        }

        #region Overrides

        /// <summary>
        /// Declares the Work concurrence area to the base form.
        /// </summary>
        protected override ConcurrenceArea ConcurrenceArea => ConcurrenceArea.Work;

        /// <summary>
        /// The base form reads the live lists through these overrides, so changes made by the save
        /// methods show up without copying.
        /// </summary>
        protected override IEnumerable<PatientOrder> OrderDataSource 
            => orders;

        protected override IEnumerable<EditableResult> ResultDataSource 
            => results;

        #endregion Overrides

        #region Private methods
        /// <summary>
        /// Cleanups the result.
        /// </summary>
        private void ResetInputs()
        {
            orderTextEdit.ResetText();
            // An index of -1 leaves the combo box with nothing selected.
            orderComboBox.SelectedIndex = -1;
            commentMemo.ResetText();
            numericEdit.ResetText();
        }

        #region Support Methods

        /// <summary>
        /// Returns an empty string when the result has no delta check. Otherwise it joins
        /// resource-text pieces in a fixed order: an opening piece, then a piece chosen by IsMore,
        /// then DeltaValue formatted with a piece chosen by IsPercent, then Days, then the alert
        /// message with HTML stripped (skipped when empty), and finally a closing piece.
        /// </summary>
        private string BuildDeltaCheckText(TestResultItem result)
        {
            var deltaCheck = result.DeltaCheck;
            if (deltaCheck is null)
            {
                return string.Empty;
            }

            return ResourceStrings.GetString2(214017) +
                   (deltaCheck.IsMore ? ResourceStrings.GetString2(214055) : ResourceStrings.GetString2(214046)) +
                   ResourceStrings.GetString2(214064) +
                   string.Format(ResourceStrings.GetString2(214077), deltaCheck.DeltaValue,
                       deltaCheck.IsPercent ? ResourceStrings.GetString2(144177) : ResourceStrings.GetString2(214092)) +
                   string.Format(ResourceStrings.GetString2(214105), deltaCheck.Days) +
                   (string.IsNullOrEmpty(deltaCheck.AlertMessage)
                       ? string.Empty
                       : HtmlHelper.ExtractPlainText(deltaCheck.AlertMessage)) +
                   ResourceStrings.GetString2(214132);
        }

        /// <summary>
        /// Only the Active flag is checked; it hides the print button, and all other flags have no
        /// effect here.
        /// </summary>
        private void ApplyEntryOptions(SelectionOptions options)
        {
            if (options.HasFlag(SelectionOptions.Active))
            {
                PrintButton.Visible = false;
            }
        }

        #endregion Support Methods

        /// <summary>
        /// Gets the result value expression.
        /// </summary>
        /// <returns></returns>
        private Expression<Func<TestResultItem, bool>> BuildResultFilter()
        {
            // Collects predicates and combines them with And. For example, if only
            // IncludeResultsCheck is checked, SelectedIds is {3} and FilteredIds is empty, the
            // result is the single predicate WorkSheetId in {3}.
            var result = new List<Expression<Func<TestResultItem, bool>>>();

            if (IncludeOrdersCheck.Checked)
            {
                result.Add(resultDto => (int)resultDto.Status == 1);
            }

            if (IncludeResultsCheck.Checked)
            {
                // Each id set adds a predicate only when it is non-empty, so an empty set means no
                // restriction rather than matching nothing.
                if (SelectedIds.Any())
                {
                    // The lambda captures the SelectedIds property, not a copy, so its contents
                    // are read when the predicate is evaluated.
                    result.Add(resultDto => SelectedIds.Contains(resultDto.WorkSheetId));
                }

                if (FilteredIds.Any())
                {
                    result.Add(resultDto => FilteredIds.Contains(resultDto.TestId));
                }
            }

            // Returns null when no box is checked or every applicable id set is empty.
            if (!result.Any())
            {
                return null;
            }

            // When the list holds one predicate, Aggregate returns it unchanged; with more, it
            // folds them left to right with the And extension.
            return result.Aggregate((left, right) => left.And(right));
        }

        /// <summary>
        /// Confirms the results.
        /// </summary>
        /// <param name="item">The item.</param>
        private IEnumerable<int> SaveResults(IndexedItem<TestResultItem> item)
        {
            var result = item.Item;

            // Posts nothing when the item is empty or its order is not in the orders list.
            if (result == null)
            {
                return Enumerable.Empty<int>();
            }

            var orderResultDto = orders.SingleOrDefault(orderResultEditableDto => orderResultEditableDto.Id == result.OrderId);

            if (orderResultDto == null)
            {
                return Enumerable.Empty<int>();
            }

            var orderResultStandardDTO = LISMapper.Instance.Mapper.Map<PatientOrder, OrderResultEditableDTO>(orderResultDto);
            var resultStandardEditableDTO = LISMapper.Instance.Mapper.Map<TestResultItem, ResultStandardEditableDTO>(result);

            using (var resultStandardServices = ProviderService.Create<ResultStandardServices>())
            {
                // The settings are rebuilt from Preferences for each post.
                var orderStatus = resultStandardServices.PostAndUpdateResult(orderResultStandardDTO, resultStandardEditableDTO, CreateResultSettings());

                if (!orderStatus.HasErrors)
                {
                    // Removing the result has to happen on the UI thread because the results list
                    // is bound to the form.
                    InvokeOnUiThread3(() => results.Remove(result));
                }
            }

            return Enumerable.Empty<int>();
        }

        /// <summary>
        /// Confirms the results.
        /// </summary>
        /// <param name="results">The results.</param>
        private void SaveResults(IEnumerable<TestResultItem> results)
        {
            // The input is materialised once, so it is enumerated only a single time.
            var resultEditableDtos = results.ToList();

            if (!resultEditableDtos.Any())
            {
                return;
            }

            using (var resultStandardServices = ProviderService.Create<ResultStandardServices>())
            {
                // A single service instance serves the whole batch. Grouping by OrderId maps each
                // order once, while its results are still posted one by one.
                foreach (var resultEditableDto in resultEditableDtos.GroupBy(x => x.OrderId))
                {
                    var orderResultDto = orders.SingleOrDefault(orderResultEditableDto => orderResultEditableDto.Id == resultEditableDto.Key);

                    if (orderResultDto == null)
                    {
                        // Results whose order is missing from the orders list are skipped without
                        // any message.
                        continue;
                    }

                    var orderResultStandardDTO = LISMapper.Instance.Mapper.Map<PatientOrder, OrderResultEditableDTO>(orderResultDto);

                    foreach (var resultDto in resultEditableDto)
                    {
                        var resultStandardEditableDTO = LISMapper.Instance.Mapper.Map<TestResultItem, ResultStandardEditableDTO>(resultDto);
                        var orderStatus = resultStandardServices.PostAndUpdateResult(orderResultStandardDTO, resultStandardEditableDTO, CreateResultSettings());

                        if (!orderStatus.HasErrors)
                        {
                            // After a successful post, the posted DTO is copied onto the entry in
                            // the order DTO's Results that has the same Id. If that entry is
                            // missing or is not a ResultStandardEditableDTO, the "as" cast gives
                            // null and the copy is skipped.
                            var orderResultEditableDto = orderResultStandardDTO.Results.SingleOrDefault(orderEditableDto => orderEditableDto.Id == resultStandardEditableDTO.Id) as ResultStandardEditableDTO;
                            if (orderResultEditableDto != null)
                            {
                                LISMapper.Instance.Mapper.Map(resultStandardEditableDTO, orderResultEditableDto);
                            }
                        }
                    }

                    // Runs once per order after all its results, even if some posts failed. It
                    // maps the order DTO back onto the bound PatientOrder on the UI thread.
                    InvokeOnUiThread3(() => LISMapper.Instance.Mapper.Map(orderResultStandardDTO, orderResultDto));
                }
            }
        }

        /// <summary>
        /// Builds a new settings object on each call, copying five flags from Preferences.
        /// </summary>
        private ResultSetting CreateResultSettings()
        {
            return new ResultSetting
            {
                AllowCriticalAdditionalInfo = Preferences.AllowCriticalAdditionalInfo,
                ApplyReflexRules = Preferences.ApplyReflexRules,
                CheckDeltaChecks = Preferences.CheckDeltaChecks,
                CheckUnreportableResults = Preferences.CheckUnreportableResults,
                CommentCorrectedResults = Preferences.CommentCorrectedResults
            };
        }
        #endregion Private methods
    }
}
