/*
 * Runs a review-and-release screen for standard test results on top of the CaseConcurrencyView
 * base class, which drives the workflow through the overrides here. Two binding lists hold the
 * state: session orders, exposed as OrderDataSource, and result rows, exposed as ResultDataSource
 * and bound to the grid. CanProcessOrder admits orders up to the session limit, CreateResultGroups
 * and GetResultEntries load data through services and AutoMapper projection, and
 * ConfigureReviewList builds the result grid and its context menu. ValidateSelection and
 * OnDataReady replace the lists with empty ones, so those lists must exist before orders or
 * results are added.
 */
using AutoMapper.QueryableExtensions;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using LIS.Automapper;
using LIS.Express.Controls.ExpressDate;
using LIS.Express.Core.BarItems;
using LIS.Express.Forms.Orders;
using LIS.Express.Helpers;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Results.Standard;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Results.DeltaCheck;
using MIVITIX.Core.DataTransferObjects.Results.Standard;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using static MIVITIX.Core.BusinessLogic.Utils.Converters;

namespace App.Billing
{
    [Area(typeof(ResourceEntry29))]
    internal partial class ResultReleaseForm : CaseConcurrencyView
    {
        #region Fields

        /// <summary>
        /// Cache keyed by repository item type name, so the Reviewed and Released cells share one
        /// editor instead of creating one per cell event.
        /// </summary>
        private readonly Dictionary<string, RepositoryItem> _modifiedConcurrencies;
        /// <summary>
        /// Orders in the current session; it stays null until ValidateSelection creates it, and
        /// CanProcessOrder and ShowTestDetails depend on it existing.
        /// </summary>
        private BindingList<OrderResultViewModel> _standardModel;
        /// <summary>
        /// Result rows shown in the grid; created by OnDataReady, and InsertGridColumn binds the
        /// grid to whichever instance exists when it runs.
        /// </summary>
        private BindingList<ResultReleaseStandardModel> _standardResultModel;

        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent runs first so the designer controls exist before anything else
        /// touches them.
        /// </summary>
        public ResultReleaseForm()
        {
            InitializeComponent();
            _modifiedConcurrencies = new Dictionary<string, RepositoryItem>();
        }

        #endregion

        #region Implemented Abstract Methods

        protected override ConcurrenceArea ConcurrenceArea => ConcurrenceArea.Results;
        protected override IEnumerable<OrderResultViewModel> OrderDataSource => _standardModel;
        protected override IEnumerable<ResultReleaseModel> ResultDataSource => _standardResultModel;

        /// <summary>
        /// Awaits the base LoadResultEntriesAsync before returning, so callers receive a form whose
        /// result entries have already loaded.
        /// </summary>
        public static async Task<ResultReleaseForm> CreateFormAsync(IEnumerable<int> orderIds)
        {
            var form = new ResultReleaseForm();
            await form.LoadResultEntriesAsync(orderIds);
            return form;
        }

        /// <summary>
        /// Builds the HTML-style tooltip for the delta column: a bold header, the more/less
        /// direction, the delta value labelled as percent or absolute, the day count, and any alert
        /// message reduced to plain text, ending in a line break. It returns an empty string when
        /// the row has no delta check.
        /// </summary>
        private string GetDeltaCheckTooltipText(ResultReleaseStandardModel model)
        {
            DeltaCheckDTO deltaCheck = model.DeltaCheck;            
            if (deltaCheck == null)
            {
                return string.Empty;
            }
            
            return
                "<b>" + LIS.Properties.Resources.ResultScreenColumnHeaderDeltaCheck + "</b>" +
                (deltaCheck.IsMore ? LIS.Properties.Resources.ResultScreenColumnHeaderIsMore : LIS.Properties.Resources.ResultScreenColumHeaderIsLess)  +
                LIS.Properties.Resources.ResultScreenColumnHeaderDeltaValue + string.Format(LIS.Properties.Resources.ResultScreenColumnHeaderValue, deltaCheck.DeltaValue, deltaCheck.IsPercent ? LIS.Properties.Resources.ResultScreenColumnHeaderPercent : LIS.Properties.Resources.ResultScreenColumHeaderAbsolute ) +
                LIS.Properties.Resources.ResultScreenColumnHeaderDays + string.Format(LIS.Properties.Resources.ResultScreenColumnHeaderValue, deltaCheck.Days) +
                (string.IsNullOrEmpty(deltaCheck.AlertMessage) ? "" : HtmlHelper.ExtractPlainText(deltaCheck.AlertMessage)) +
                "<br>";
        }

        /// <summary>
        /// Only ReleaseManual gets its text from the resource file; every other status, including
        /// the explicitly listed ones, uses ValueToString(true).
        /// </summary>
        private string TestStatusToString(TestStatus ts)
        {
            switch (ts)
            {
                case TestStatus.Approved:
                    return TestStatus.Approved.ValueToString(true);
                case TestStatus.ReleaseNotPrinted:
                    return TestStatus.ReleaseNotPrinted.ValueToString(true);
                case TestStatus.Released:
                    return TestStatus.Released.ValueToString(true);
                case TestStatus.ReleaseManual:
                    return LIS.Properties.Resources.ReleaseManual;
                default:
                    return ts.ValueToString(true);
            }
        }

        #region eventos

        /// <summary>
        /// Opens result history for the selected rows. Test ids come from every selected row, but
        /// the patient is looked up from the first row's order only, and nothing opens if no row is
        /// selected or that order is not in the session. History covers a 30-day window, and the
        /// splash stays up only while the dialog is being built.
        /// </summary>
        protected override async void ShowTestDetails(object sender, ItemClickEventArgs e)
        {
            var results = ErrorProvider.GetSelectedRowObjects<ResultReleaseModel>().ToList();
            if (!results.Any()) return;
            // SingleOrDefault expects at most one session order with this Id; a match with no
            // PatientId also ends the method.
            int? patientId = OrderDataSource.SingleOrDefault(x => x.Id == results.First().OrderId)?.PatientId;
            if (patientId == null) return;
            var deltaCheckTestIds = results.Select(r => r.TestId).ToList();
            SplashHelper.ShowSplashForm(this, true, true, "Please wait", LIS.Properties.Resources.LoadingDeltaChecks,
                false, false, ParentFormState.Locked);
            // The using declaration disposes the history form when the method exits, after the
            // tracked dialog has closed.
            using var showDeltaChecksForm =
                await ResultHistoryForm.CreateAsync(patientId.Value, deltaCheckTestIds, new TimeSpan(30, 0, 0, 0));
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(showDeltaChecksForm, this);
        }

        /// <summary>
        /// Replaces the editor of the Reviewed and Released cells with a read-only transparent text
        /// editor, so those columns show their formatted text and cannot be edited. Other columns
        /// and non-CustomGridView2 senders keep their default editor.
        /// </summary>
        private void GridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (!(sender is CustomGridView2 gridView))
                return;

            var fieldName = e.Column.FieldName;

            if (fieldName != nameof(ResultReleaseStandardModel.Reviewed)
                && fieldName != nameof(ResultReleaseStandardModel.Released))
                return;

            const string typeName = nameof(RepositoryItemTextEdit);

            RepositoryItemTextEdit repositoryItem;
            // The first call creates the editor and registers it with the grid's RepositoryItems;
            // later calls reuse the cached instance.
            if (!_modifiedConcurrencies.ContainsKey(typeName))
            {
                repositoryItem = new RepositoryItemTextEdit
                {
                    Appearance = {BackColor = Color.Transparent, ForeColor = Color.Black},
                    AppearanceDisabled = {BackColor = Color.Transparent, ForeColor = Color.Black},
                    ReadOnly = true
                };

                gridView.GridControl.RepositoryItems.Add(repositoryItem);
                _modifiedConcurrencies[typeName] = repositoryItem;
            }
            else
            {
                repositoryItem = (RepositoryItemTextEdit) _modifiedConcurrencies[typeName];
            }

            e.RepositoryItem = repositoryItem;
        }

        #endregion

        /// <summary>
        /// Resolves the provider service from the global configuration and asks it for the standard
        /// result services.
        /// </summary>
        protected override IResultServices CreateResultServices()
        {
            return global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<ResultStandardServices>();
        }

        /// <summary>
        /// Checks and also adds: an order already in the list, or arriving when the list is full,
        /// is rejected; otherwise it is appended. With a limit of 50 and 50 orders loaded, the 51st
        /// returns false.
        /// </summary>
        protected override bool CanProcessOrder(OrderResultViewModel newOrder)
        {
            if (_standardModel.Contains(newOrder)
                || _standardModel.Count >= releaseSession.StandardMaxAllowedOrdersReviewRelease)
                return false;

            _standardModel.Add(newOrder);
            return true;
        }

        /// <summary>
        /// Removes the order and returns true only if it was in the list.
        /// </summary>
        protected override bool IsOrderValid(OrderResultViewModel newOrder)
        {
            return _standardModel.Remove(newOrder);
        }

        /// <summary>
        /// The as cast turns a non-standard model into null; the method returns true only when an
        /// item was actually removed.
        /// </summary>
        protected override bool IsResultValid(ResultReleaseModel result)
        {
            return _standardResultModel.Remove(result as ResultReleaseStandardModel);
        }

        /// <summary>
        /// Starts a new, empty order list and discards any orders from an earlier selection.
        /// </summary>
        protected override void ValidateSelection()
        {
            _standardModel = new BindingList<OrderResultViewModel>();
        }

        protected override void OnResultsLoaded(object sender,
            IEnumerable<PatientOrderDto> selectedOrderResults)
        {
            // Materialised once so the base call and the UI-thread loop see the same items without
            // enumerating the source twice.
            var resultsFormatted = selectedOrderResults.ToList();
            base.OnResultsLoaded(sender, resultsFormatted);
            // Runs on the UI thread because the orders are bound to controls; loaded orders that
            // are not in the session list are skipped.
            InvokeOnUiThread3(() =>
            {
                foreach (var newOrder in resultsFormatted)
                {
                    var order = _standardModel.SingleOrDefault(x => x.Id == newOrder.Id);
                    if (order == null) continue;
                    order.IsLoaded = true;
                }
            });
        }

        /// <summary>
        /// A new list for each data load, so rows from a previous load are not kept.
        /// </summary>
        protected override void OnDataReady()
        {
            _standardResultModel = new BindingList<ResultReleaseStandardModel>();
        }

        /// <summary>
        /// Creates the multi-select, editable result grid with InsertGridColumn supplying the
        /// columns, and gives locked results a row style before the base configuration runs.
        /// </summary>
        protected override void ConfigureReviewList()
        {
            var resultGrid = ErrorProvider.CreateEngine<ResultReleaseStandardModel>(InsertGridColumn)
                .WithMultiSelect(true).WithEditable(true);
            resultGrid.WithRowStyle(result => result.IsLocked, null);
            base.ConfigureReviewList();
        }

        /// <summary>
        /// Defines the result grid columns and context menu on the current result list. Hidden Id
        /// and Sort columns are also removed from customization, and the ascending sort on Sort
        /// sets the default row order. Comments are formatted by FormatResultComment and show a
        /// tooltip only when non-empty. Reviewed and Released use the custom cell editor and
        /// BoolToYesNo, and each menu item is wired to a handler defined outside this file.
        /// </summary>
        private void InsertGridColumn(GridEditor2<ResultReleaseStandardModel> gridEditor)
        {
            gridEditor.WithDataSource(_standardResultModel)
                .AddColumn(result => result.Id,
                    column => column.WithCaption("Id").WithVisible(false).HideFromCustomization(),
                    null, null, null, null)
                .AddColumn(result => result.TestCode,
                    column => column.WithCaption(LIS.Properties.Resources.TestCode).WithAllowFocus(false),
                    null, null, null, null)
                .AddColumn(result => result.TestName,
                    column => column.WithCaption(LIS.Properties.Resources.TestName).WithWidth(200).WithAllowFocus(false),
                    null, null, null, null)
                .AddColumn(result => result.ResultFormatted,
                    column => column.WithCaption(LIS.Properties.Resources.ColumnResult),
                    null, null, null, null)
                .AddColumn(result => result.ReportAs,
                    column => column.WithCaption(LIS.Properties.Resources.ResultAs).WithAllowFocus(false).WithVisible(false),
                    null, null, null, null)
                .AddColumn(result => result.CutOff,
                    column => column.WithCaption(LIS.Properties.Resources.ColumnCO).WithAllowFocus(false),
                    null, null, null, null)
                .AddColumn(result => result.Flag,
                    column => column.WithAllowFocus(false),
                    null, null, null, null)
                .AddColumn(result => result.DeltaCheckText,
                    column => column.WithCaption(LIS.Properties.Resources.ColumnDelta).WithAllowFocus(false).WithWidth(80),
                    null, null, null, GetDeltaCheckTooltipText)
                .AddColumn(result => result.MeasuringUnit,
                    column => column.WithCaption(LIS.Properties.Resources.MeasuringUnit).WithAllowFocus(false),
                    null, null, null, null)
                .AddColumn(result => result.ReferenceRange,
                    column => column.WithCaption(LIS.Properties.Resources.ReferenceRange).WithAllowFocus(false),
                    null, null, null, null)
                .AddColumn(result => result.Comments,
                    column => column.WithCaption(LIS.Properties.Resources.ColumnComents).WithAllowFocus(false),
                    null, FormatResultComment, null,
                    r => string.IsNullOrEmpty(r.Comments) ? string.Empty : LIS.Properties.Resources.ResultRRTooltipCommentTooltip)
                .AddColumn(result => result.Reviewed,
                    column => column.WithCaption("Reviewed").WithAllowFocus(false).WithAutoFilter(false),
                    GridView_CustomRowCellEdit, Converters.BoolToYesNo, null, null)
                .AddColumn(result => result.Released,
                    column => column.WithCaption("Released").WithAllowFocus(false).WithAutoFilter(false),
                    GridView_CustomRowCellEdit, Converters.BoolToYesNo, null, null)
                .AddColumn(result => result.Status,
                    column => column.WithCaption("Status")
                        .WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center)
                        .WithVisible(false).WithAllowFocus(false),
                    null, TestStatusToString, null, null)
                .AddColumn(result => result.OrderId,
                    column => column.WithCaption(LIS.Properties.Resources.Order).WithVisible(false).WithAllowFocus(false),
                    null, null, null, null)
                .AddColumn(result => result.OrderCode,
                    column => column.WithCaption(LIS.Properties.Resources.SampleIDs).WithVisible(false).WithAllowFocus(false),
                    null, null, null, null)
                .AddColumn(result => result.Sort,
                    column => column.WithCaption(LIS.Properties.Resources.SampleType)
                        .WithSortOrder(ColumnSortOrder.Ascending)
                        .WithAllowFocus(false).WithVisible(false).HideFromCustomization(),
                    null, null, null, null)
                .AddBarItem(new LISBarItem
                {
                    Name = "removeSampleMenu",
                    Caption = LIS.Properties.Resources.RemoveNoteBookItem,
                    Image = Resources.Minus,
                    ClickEvent = HandleCancelItemClick
                }).AddBarItem(new LISBarItem
                {
                    Name = NoResultsMessage,
                    Caption = Resources.AddOrderMenu,
                    ClickEvent = ShowTestDetails
                }).AddBarItem(new LISBarItem
                {
                    Name = InvalidStatusMessage,
                    Caption = Resources.CleanOrderMenu,
                    ClickEvent = HandleSearchItemClick
                }).AddBarItem(new LISBarItem
                {
                    Name = DuplicateMessage,
                    Caption = LIS.Properties.Resources.MenuOrdersSearch,
                    ClickEvent = HandleHelpItemClick
                }).AddBarItem(new LISBarItem
                {
                    Name = ReleasedMessage,
                    Caption = LIS.Properties.Resources.FindOrdersByPatient,
                    ClickEvent = OnToolbarItemClick
                }).AddBarItem(new LISBarItem
                {
                    Name = CancelledMessage,
                    Caption = "Filter",
                    ClickEvent = HandleFilterItemClick
                });
        }

        /// <summary>
        /// Uses the same session limit that CanProcessOrder enforces.
        /// </summary>
        protected override int GetMaxRowCount()
        {
            return releaseSession.StandardMaxAllowedOrdersReviewRelease;
        }

        /// <summary>
        /// Maps a standard result row onto a preview configuration and returns null for any other
        /// model type.
        /// </summary>
        protected override IPreviewResultConfig ConvertToPreviewConfig(
            ResultReleaseModel result, bool showAllTest = false)
        {
            if (!(result is ResultReleaseStandardModel standardResult))
                return null;
            return new StandardPreviewResultConfig
            {
                ShowAllTest = false,
                OrderId = standardResult.OrderId,
                TestId = standardResult.TestId,
                Result = standardResult.ResultFormatted,
                ResultAs = standardResult.ReportAs,
                ResultType = standardResult.ResultType,
                Flag = standardResult.Flag,
                MeasuringUnit = standardResult.MeasuringUnit,
                ReferenceRange = standardResult.ReferenceRange,
                ResultComment = standardResult.Comments,
                ClinicalRange = standardResult.ClinicalRangeComment
            };
        }

        /// <summary>
        /// ToList materialises the projection while the service is still open, because the using
        /// declaration disposes it when the method returns. Cast throws if the service returns a
        /// row that is not ResultReleaseStandardDTO.
        /// </summary>
        protected override IEnumerable<ResultReleaseModel> GetResultEntries(IEnumerable<int> orderId)
        {
            using var ResultRepository = CreateResultServices();
            var result = ResultRepository.GetResultReleaseByOrderId(orderId, null).Cast<ResultReleaseStandardDTO>().AsQueryable().ProjectTo<ResultReleaseStandardModel>(LISMapper.Instance.ConfigurationProvider);
            return result.ToList();
        }

        /// <summary>
        /// Empty; the grid columns supply their tooltips through the delegates passed to AddColumn.
        /// </summary>
        protected override void ApplyToolTips()
        {
        }

        /// <summary>
        /// Like GetResultEntries, the projection is materialised before the order service is
        /// disposed at the end of the method.
        /// </summary>
        protected override List<PatientOrderDto> CreateResultGroups(IEnumerable<int> orderIds)
        {
            using var orderServices = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<OrderServices>();
            return orderServices.GetOrderResults(orderIds).ProjectTo<PatientOrderDto>(LISMapper.Instance.ConfigurationProvider).ToList();
        }

        /// <summary>
        /// Builds the default order search. Dates run from 90 days before today up to 23:59 today,
        /// so a start of today at 00:00 gives a range 90 days back through the end of today. Orders
        /// with partially or fully entered data are both shown and pre-checked, and the search is
        /// limited to orders with results to release.
        /// </summary>
        protected override OrderEntryForm2 CreateDefaultFilter()
        {
            var orderDateArgs = new DateTimeArgs
            {
                OrderDateConfiguration = new DateRangeSelectorConfiguration
                {
                    // Dates to search
                    StartDate = DateTime.Today - TimeSpan.FromDays(90),
                    EndDate   = DateTime.Today + TimeSpan.FromHours(23) + TimeSpan.FromMinutes(59)
                }
            };
            var orderStatusArgs = new OrderStatusArgs
            {
                Visible = OrderStatus.OrderDataPartiallyEntered | OrderStatus.AllDataEntered,
                Checked = OrderStatus.OrderDataPartiallyEntered | OrderStatus.AllDataEntered
            };
            var buttons = new OrderEntryForm2(
                orderStatusArgs,
                dateTimeArgs: orderDateArgs,
                orderSearchFilter: OrderSearchFilter.WithToReleaseResults);
            return buttons;
        }

        /// <summary>
        /// Delegates entirely to ResultEntryForm.CreateAsync, passing no optional arguments and no
        /// selection options.
        /// </summary>
        protected override async Task<ResultEntryForm3> FetchResultsAsync(IEnumerable<int> orderIds)
        {
            return await ResultEntryForm.CreateAsync(orderIds, null, null, SelectionOptions.None);
        }

        #endregion
    }
}
