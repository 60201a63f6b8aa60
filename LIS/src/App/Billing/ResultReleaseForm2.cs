/*
 * Provides a review-and-release screen for alpha microbiology results, built on the
 * CaseConcurrencyView base. The base class drives loading and calls back into the overrides here;
 * this form holds the selected orders and their result rows in two binding lists that it exposes
 * as data sources. Orders are admitted through CanProcessOrder up to the session's
 * AlphaMicrobiologyMaxAllowedOrdersReviewRelease limit, and results are fetched and projected
 * through the configured mapper. ConfigureResultColumns lays out the result grid and wires its
 * toolbar items to base-class handlers. The Reviewed and Released cells are drawn as read-only
 * Yes/No text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper.QueryableExtensions;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using LIS.Automapper;
using LIS.Express.Controls.ExpressDate;
using LIS.Express.Core.BarItems;
using LIS.Express.Forms.Orders;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.DataTransferObjects.Results.MicrobiologyAlphas;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;

namespace App.Billing
{
    [AreaAttribute(typeof(ResourceEntry54))]
    internal class ResultReleaseForm2 : CaseConcurrencyView
    {
        /// <summary>
        /// Caches grid editors by type name so that one read-only editor instance is shared by
        /// every Reviewed and Released cell, instead of a new one being made per cell request.
        /// </summary>
        private readonly Dictionary<string, RepositoryItem> customRowCellEvents;
        /// <summary>
        /// Orders currently in the review set; ValidateSelection replaces it with a new empty list,
        /// and CanProcessOrder and IsOrderValid add and remove entries.
        /// </summary>
        private BindingList<OrderResultViewModel> orders;
        /// <summary>
        /// Result rows shown in the review grid; OnDataReady replaces it with a fresh empty list.
        /// </summary>
        private BindingList<ResultReleaseMicrobiologyAlphaModel> results;
        private IContainer components;

        public ResultReleaseForm2()
        {
            InitializeComponent();
            customRowCellEvents = new Dictionary<string, RepositoryItem>();
        }

        /// <summary>
        /// Ties this form's concurrency tracking to the ResultReports area.
        /// </summary>
        protected override ConcurrenceArea ConcurrenceArea => ConcurrenceArea.ResultReports;

        protected override IEnumerable<OrderResultViewModel> OrderDataSource => orders;
        protected override IEnumerable<ResultReleaseModel> ResultDataSource => results;

        /// <summary>
        /// Builds the form and awaits the base loader before returning it, so callers receive a
        /// form whose results are already being loaded for the given orders.
        /// </summary>
        public static async Task<ResultReleaseForm2> OpenAsync(IEnumerable<int> orderIds)
        {
            var form = new ResultReleaseForm2();
            await form.LoadResultEntriesAsync(orderIds);
            return form;
        }

        /// <summary>
        /// The Deferred status is the only one that takes its text from a resource string; every
        /// other status is converted through EnumHelper.ValueToString.
        /// </summary>
        private string GetOrderStatusString(TestStatus dataStatus) => dataStatus switch
        {
            TestStatus.Completed => EnumHelper.ValueToString(TestStatus.Completed, true),
            TestStatus.Released => EnumHelper.ValueToString(TestStatus.Released, true),
            TestStatus.Validated => EnumHelper.ValueToString(TestStatus.Validated, true),
            TestStatus.Deferred => ResourceStrings.GetString2(210199),
            _ => EnumHelper.ValueToString(dataStatus, true),
        };

        protected override void ShowTestDetails(object _, ItemClickEventArgs __)
        {
            // Only the first selected row is used, even when several are selected.
            var result = ErrorProvider.GetRows<ResultReleaseModel>().FirstOrDefault();

            if (result is null)
                return;

            // SingleOrDefault throws if two orders share the result's OrderId; when none matches,
            // the null-conditional leaves patientId empty and the method returns.
            var patient = orders.SingleOrDefault(order => order.Id == result.OrderId);
            var patientId = patient?.PatientId;

            if (!patientId.HasValue)
                return;

            // The splash covers the construction of the history form, which covers a 30-day
            // window, and is closed before the modal dialog opens so it does not sit over the
            // dialog.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(212721), false, false, ParentFormState.Locked);
            // The using declaration disposes the history form when this method returns, after the
            // modal dialog has closed.
            using var form = new ResultHistoryForm2(patientId.Value, result.TestId, new TimeSpan(30, 0, 0, 0));
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(form, this);
        }

        private void CustomRowCellEditEvents(object sender, CustomRowCellEditEventArgs e)
        {
            // Only CustomGridView2 senders are handled, because the editor must be registered with
            // that view's GridControl.
            if (sender is not CustomGridView2 state)
                return;

            var field = e.Column.FieldName;

            // Every column other than Reviewed and Released keeps its default editor.
            if (field != ExpressionHelper.GetExpressionPath<ResultReleaseMicrobiologyAlphaModel, bool>(x => x.Reviewed) &&
                field != ExpressionHelper.GetExpressionPath<ResultReleaseMicrobiologyAlphaModel, bool>(x => x.Released))
                return;

            // The first request creates the editor, registers it in the grid's RepositoryItems and
            // caches it; later requests reuse the cached instance.
            if (!customRowCellEvents.ContainsKey(nameof(RepositoryItemTextEdit)))
            {
                var repositoryItem = new RepositoryItemTextEdit();
                repositoryItem.Appearance.BackColor = Color.Transparent;
                repositoryItem.Appearance.ForeColor = Color.Black;
                repositoryItem.AppearanceDisabled.BackColor = Color.Transparent;
                repositoryItem.AppearanceDisabled.ForeColor = Color.Black;
                repositoryItem.ReadOnly = true;

                state.GridControl.RepositoryItems.Add(repositoryItem);

                customRowCellEvents.Add(nameof(RepositoryItemTextEdit), repositoryItem);
                e.RepositoryItem = repositoryItem;
            }
            else
                e.RepositoryItem = (RepositoryItemTextEdit)customRowCellEvents[nameof(RepositoryItemTextEdit)];
        }

        /// <summary>
        /// Rejects an order that is already present or would go past the session limit; for
        /// example, with a limit of 50 and 50 orders held, the 51st returns false. An accepted
        /// order is added as a side effect.
        /// </summary>
        protected override bool CanProcessOrder(OrderResultViewModel orderReleaseResultDTO)
        {
            if (orders.Contains(orderReleaseResultDTO) || orders.Count >= releaseSession.AlphaMicrobiologyMaxAllowedOrdersReviewRelease)
                return false;

            orders.Add(orderReleaseResultDTO);
            return true;
        }

        /// <summary>
        /// Returns true only when the order was present and has now been removed.
        /// </summary>
        protected override bool IsOrderValid(OrderResultViewModel orderReleaseResultDTO) => orders.Remove(orderReleaseResultDTO);
        /// <summary>
        /// A result that is not a ResultReleaseMicrobiologyAlphaModel becomes null through the as
        /// cast, matches nothing and returns false.
        /// </summary>
        protected override bool IsResultValid(ResultReleaseModel resultReleaseDTO) => results.Remove(resultReleaseDTO as ResultReleaseMicrobiologyAlphaModel);

        protected override void ValidateSelection() => orders = [];

        protected override void OnResultsLoaded(object sender, IEnumerable<PatientOrderDto> orderIds)
        {
            // Materialised once so the base call and the deferred UI-thread lambda enumerate the
            // same items.
            var orderIdsList = orderIds.ToList();
            base.OnResultsLoaded(sender, orderIdsList);
            // IsLoaded is set on the UI thread, where bound order rows can be updated; loaded
            // entries that match no held order are skipped.
            InvokeOnUiThread3(() =>
            {
                foreach (var item in orderIdsList)
                {
                    var order = orders.SingleOrDefault(o => o.Id == item.Id);
                    if (order is not null)
                        order.IsLoaded = true;
                }

            });
        }

        protected override void OnDataReady() => results = [];

        protected override void ConfigureReviewList()
        {
            // The result grid allows multi-select and editing, and applies the locked row style
            // wherever IsLocked is true. The engine is created before the base configuration runs.
            ErrorProvider.CreateEngine<ResultReleaseMicrobiologyAlphaModel>(ConfigureResultColumns)
                .WithMultiSelect(true)
                .WithEditable(true)
                .WithRowStyle(result => result.IsLocked, null);
            base.ConfigureReviewList();
        }

        protected override IEnumerable<ResultReleaseModel> GetResultEntries(IEnumerable<int> orderIds)
        {
            var resultServices = ProviderService.Create<MicrobiologyResultServices>();

            try
            {
                // ToList runs the projection inside the try block, before finally disposes the
                // service. Cast throws if any returned item is not a
                // ResultReleaseMicrobiologyAlphaDTO.
                return resultServices.GetResultAlphaReleaseByOrderId(orderIds, null).Cast<ResultReleaseMicrobiologyAlphaDTO>().AsQueryable()
                    .ProjectTo<ResultReleaseMicrobiologyAlphaModel>(LISMapper.Instance.ConfigurationProvider).ToList();

            }
            finally
            {
                resultServices?.Dispose();
            }
        }

        protected override void ApplyToolTips() { }

        protected override List<PatientOrderDto> CreateResultGroups(IEnumerable<int> orderIds)
        {
            using var orderServices = ProviderService.Create<OrderServices>();

            // ToList forces the query while the using-scoped service is still alive.
            return orderServices.GetOrderResults(orderIds).ProjectTo<PatientOrderDto>(LISMapper.Instance.ConfigurationProvider).ToList();
        }

        protected override OrderEntryForm2 CreateDefaultFilter()
        {
            // The default range starts at midnight 90 days before today and ends at the current
            // moment.
            var dateTimeArgs = new DateTimeArgs
            {
                OrderDateConfiguration = new DateRangeSelectorConfiguration
                {
                    StartDate = DateTime.Today - TimeSpan.FromDays(90),
                    EndDate = DateTime.Now
                }
            };

            // The bitwise complements make every status except Deleted visible and every status
            // except Closed checked. All three billing statuses and both billing types are
            // included, and the search is limited to alpha tests.
            return new OrderEntryForm2(new OrderStatusArgs
            {
                Visible = ~OrderStatus.Deleted,
                Checked = ~OrderStatus.Closed
            }, BillingStatus.Invoiced | BillingStatus.NotInvoiced | BillingStatus.CreditNoted
                , BillingType.Private | BillingType.Insurance, TestType.Alpha, OrderSearchFilter.OrderRelease
                , false
                , dateTimeArgs
                , ResourceStrings.GetString2(253923)
                , null
                , PermissionFlags2.ReadOnly | PermissionFlags2.WriteOnly
                , null);
        }

        protected override async Task<ResultEntryForm3> FetchResultsAsync(IEnumerable<int> orderIds)
        {
            return await AlphaMicrobiologyResultEntry.CreateAsync(orderIds, null, null, SelectionOptions.None);
        }

        /// <summary>
        /// Uses the same session limit that CanProcessOrder enforces.
        /// </summary>
        protected override int GetMaxRowCount() => releaseSession.AlphaMicrobiologyMaxAllowedOrdersReviewRelease;

        /// <summary>
        /// Returns null for any model that is not an alpha microbiology result; otherwise copies
        /// its result, unit, range and comment fields into a single-test preview config.
        /// </summary>
        protected override IPreviewResultConfig ConvertToPreviewConfig(ResultReleaseModel resultBase,
            bool makeEditable = false) => resultBase is not ResultReleaseMicrobiologyAlphaModel result
            ? null
            : new StandardPreviewResultConfig
            {
                ShowAllTest = false,
                OrderId = result.OrderId,
                TestId = result.TestId,
                Result = result.Result,
                ResultAs = result.ReportAs,
                ResultType = result.ResultType,
                Flag = result.Flag,
                MeasuringUnit = result.MeasuringUnit,
                ReferenceRange = result.ReferenceRange,
                ResultComment = result.Comments,
                ClinicalRange = result.ClinicalRangeComment
            };

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it has been set, before the base class releases its
            // own resources.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Each BeginInit or SuspendLayout is paired with an EndInit or ResumeLayout at the end, so
        /// property changes apply in one layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ResultReleaseForm2));
            ((ISupportInitialize)HeaderPanel).BeginInit();
            HeaderPanel.SuspendLayout();
            ((ISupportInitialize)BottomPanel).BeginInit();
            BottomPanel.SuspendLayout();
            ((ISupportInitialize)AutoRefreshCheck.Properties).BeginInit();
            ((ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((ISupportInitialize)((ScannerForm)this).HeaderPanel).BeginInit();
            SuspendLayout();
            // 
            // BottomPanel
            // 
            BottomPanel.Location = new Point(0, 589);
            // 
            // SearchButton
            // 
            SearchButton.Appearance.Font = new Font(ResourceStrings.GetString2(89793), 9.25f);
            SearchButton.Appearance.Options.UseFont = true;
            SearchButton.ImageOptions.Image = (Image)resources.GetObject(ResourceStrings.GetString2(213446));
            // 
            // OrderList
            // 
            OrderList.ShowToolbar = true;
            // 
            // ErrorProvider
            // 
            ErrorProvider.ShowToolbar = true;
            ErrorProvider.Size = new Size(1272, 277);
            // 
            // HeaderPanel
            // 
            ((ScannerForm)this).HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            ((ScannerForm)this).HeaderPanel.Appearance.Options.UseBackColor = true;
            // 
            // ResultReleaseForm2
            // 
            Appearance.BackColor = Color.White;
            Appearance.ForeColor = Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            AutoScaleDimensions = new SizeF(6f, 13f);
            ClientSize = new Size(1278, 621);
            IconOptions.Icon = (Icon)resources.GetObject(ResourceStrings.GetString2(254120));
            IconOptions.ShowIcon = false;
            Name = ResourceStrings.GetString2(254223);
            Text = ResourceStrings.GetString2(254292);
            ((ISupportInitialize)HeaderPanel).EndInit();
            HeaderPanel.ResumeLayout(false);
            HeaderPanel.PerformLayout();
            ((ISupportInitialize)BottomPanel).EndInit();
            BottomPanel.ResumeLayout(false);
            ((ISupportInitialize)AutoRefreshCheck.Properties).EndInit();
            ((ISupportInitialize)RequiredErrorProvider).EndInit();
            ((ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((ISupportInitialize)((ScannerForm)this).HeaderPanel).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Binds the grid to the list that results holds when this runs, then defines its columns
        /// and toolbar.
        /// </summary>
        private void ConfigureResultColumns(GridEditor2<ResultReleaseMicrobiologyAlphaModel> editor)
        {
            // Id, Status, OrderId, OrderCode and Sort are hidden. Sort still drives the ascending
            // row order, and Id and Sort are also kept out of column customization. Status text
            // comes from GetOrderStatusString.
            editor.WithDataSource(results)
                .AddColumn(x => x.Id,
                    column => column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization(),
                    null, null, null, null)
                .AddColumn(x => x.TestCode,
                    column => column.WithCaption(ResourceStrings.GetString2(172419)).WithAllowFocus(false),
                    null, null, null, null)
                .AddColumn(x => x.TestName,
                    column => column.WithCaption(ResourceStrings.GetString2(6776)).WithWidth(200).WithAllowFocus(false),
                    null, null, null, null)
                .AddColumn(x => x.Result,
                    column => column.WithCaption(ResourceStrings.GetString2(6419)),
                    null, null, null, null)
                .AddColumn(x => x.Flag,
                    column => column.WithAllowFocus(false),
                    null, null, null, null)
                .AddColumn(x => x.MeasuringUnit,
                    column => column.WithCaption(ResourceStrings.GetString2(107156)).WithAllowFocus(false),
                    null, null, null, null)
                .AddColumn(x => x.ReferenceRange,
                    column => column.WithCaption(ResourceStrings.GetString2(396263)).WithAllowFocus(false),
                    null, null, null, null)
                .AddColumn(x => x.Comments,
                    column => column.WithCaption(ResourceStrings.GetString2(17804)).WithAllowFocus(false),
                    null, FormatResultComment, null,
                    result => !string.IsNullOrEmpty(result.Comments) ? Resources.ResultRRTooltipCommentTooltip : string.Empty)
                .AddColumn(x => x.Reviewed,
                    column => column.WithCaption(ResourceStrings.GetString2(211449)).WithAllowFocus(false).WithAutoFilter(false),
                    CustomRowCellEditEvents, Converters.BoolToYesNo, null, null)
                .AddColumn(x => x.Released,
                    column => column.WithCaption(ResourceStrings.GetString2(213153)).WithAllowFocus(false).WithAutoFilter(false),
                    CustomRowCellEditEvents, Converters.BoolToYesNo, null, null)
                .AddColumn(x => x.Status,
                    column => column.WithCaption(ResourceStrings.GetString2(13842))
                        .WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center)
                        .WithVisible(false)
                        .WithAllowFocus(false),
                    null, GetOrderStatusString, null, null)
                .AddColumn(x => x.OrderId,
                    column => column.WithCaption(ResourceStrings.GetString2(390535)).WithVisible(false).WithAllowFocus(false),
                    null, null, null, null)
                .AddColumn(x => x.OrderCode,
                    column => column.WithCaption(ResourceStrings.GetString2(6824)).WithVisible(false).WithAllowFocus(false),
                    null, null, null, null)
                .AddColumn(x => x.Sort,
                    column => column.WithCaption(ResourceStrings.GetString2(221224))
                        .WithSortOrder(ColumnSortOrder.Ascending)
                        .WithAllowFocus(false)
                        .WithVisible(false)
                        .HideFromCustomization(),
                    null, null, null, null)
                .AddBarItem(new LISBarItem
                {
                    Name = ResourceStrings.GetString2(212758),
                    Caption = ResourceStrings.GetString2(159609),
                    Image = Resources.Minus,
                    ClickEvent = HandleCancelItemClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = NoResultsMessage,
                    Caption = ResourceStrings.GetString2(215237),
                    ClickEvent = ShowTestDetails
                })
                .AddBarItem(new LISBarItem
                {
                    Name = InvalidStatusMessage,
                    Caption = ResourceStrings.GetString2(16329),
                    ClickEvent = HandleSearchItemClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = DuplicateMessage,
                    Caption = ResourceStrings.GetString2(211449),
                    ClickEvent = HandleHelpItemClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = ReleasedMessage,
                    Caption = ResourceStrings.GetString2(211466),
                    ClickEvent = OnToolbarItemClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = CancelledMessage,
                    Caption = ResourceStrings.GetString2(211497),
                    ClickEvent = HandleFilterItemClick
                });
        }
    }
}
