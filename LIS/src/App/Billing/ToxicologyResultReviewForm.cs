/*
 * A Windows Forms screen for reviewing toxicology results: the inherited review view drives it
 * through these overrides, which fetch orders and results from the order and toxicology result
 * services and map them with AutoMapper into two binding lists. Orders go into the parent list
 * only through CanProcessOrder, which rejects duplicates and stops at the release-session order
 * limit. Results fill the child list, which ConfigureResultGrid binds to a multi-select grid whose
 * columns turn enum, bool and comment values into display text and tooltips. Row actions open an
 * older-results dialog for the patient, and CanCloseForm gates use on the toxicology license
 * feature.
 */
using AutoMapper.QueryableExtensions;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using LIS.Automapper;
using LIS.Enums;
using LIS.Express.Controls.ExpressDate;
using LIS.Express.Core.BarItems;
using LIS.Express.Forms.Orders;
using LIS.Express.Helpers;
using LIS.Properties;
using LIS.Services.Setting;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Results.Toxicology;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Results.DeltaCheck;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.Enums;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    [Area(typeof(ResourceEntry06))]
    internal class ToxicologyResultReviewForm : CaseConcurrencyView
    {
        /// <summary>
        /// Cache of cell editors keyed by editor type name, so gvParent_CustomRowCellEdit builds
        /// and registers its read-only editor once and reuses it for every cell.
        /// </summary>
        private readonly Dictionary<string, RepositoryItem> _reviewButtonColumnEditors;
        /// <summary>
        /// Orders shown in the review; ValidateSelection recreates it, and CanProcessOrder and
        /// IsOrderValid add and remove entries.
        /// </summary>
        private BindingList<OrderResultViewModel> _gvParentDataSource;
        /// <summary>
        /// Results bound to the result grid. ConfigureResultGrid binds whatever instance this field
        /// holds at that moment, so OnDataReady has to run before it, and a later reassignment is
        /// not seen by the grid.
        /// </summary>
        private BindingList<ToxicologyResultReleaseModel> _gvChildDataSource;
        /// <summary>
        /// Display text for the consistent and inconsistent Rx verification values, read from
        /// settings in the constructor and used by the enum overload of GetRxVerification.
        /// </summary>
        private string _consistentToxicologyText;
        private string _inconsistentToxicologyText;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="ToxicologyResultReviewForm"/> class.
        /// </summary>
        public ToxicologyResultReviewForm()
        {
            InitializeComponent();
            _reviewButtonColumnEditors = new Dictionary<string, RepositoryItem>();

            // Settings are read once here, so later changes to the result settings do not reach an
            // open form.
            InitializeToxicologyResultToolTips();
        }

        /// <inheritdoc />
        protected override ConcurrenceArea ConcurrenceArea => ConcurrenceArea.ToxicologySummaryResult;

        /// <inheritdoc />
        protected override IEnumerable<OrderResultViewModel> OrderDataSource => _gvParentDataSource;

        /// <inheritdoc />
        protected override IEnumerable<ResultReleaseModel> ResultDataSource => _gvChildDataSource;

        /// <summary>
        /// Creates the form and loads the results of the given orders.
        /// </summary>
        /// <param name="orderIds">The order ids.</param>
        /// <returns>The created form</returns>
        public static async Task<ToxicologyResultReviewForm> CreateFormAsync(IEnumerable<int> orderIds)
        {
            // The await ensures the results of the given orders have finished loading before the
            // caller receives the form.
            ToxicologyResultReviewForm form = new ToxicologyResultReviewForm();
            await form.LoadResultEntriesAsync(orderIds);
            return form;
        }

        /// <summary>
        /// Builds the multi-line tooltip for the delta check column from the result's
        /// DeltaCheckDTO, joining parts with CRLF. For example, IsPercent true with DeltaValue 15
        /// passes "%" as the unit argument to the delta value format, while IsPercent false passes
        /// the absolute label instead.
        /// </summary>
        private string GetDeltaCheckTooltipText(ToxicologyResultReleaseModel summary)
        {
            DeltaCheckDTO dto = summary.DeltaCheck;
            if (dto is null)
            {
                // Results without a delta check get an empty tooltip.
                return string.Empty;
            }

            // An alert message is reduced to plain text with HtmlHelper, and a null or empty one
            // leaves an empty line between the days and the closing date text.
            return Resources.DeltaCheckNotificationDateLabel + "\r\n" +
                   (dto.IsMore ? Resources.DeltaCheckNotificationMore : Resources.DeltaCheckNotificationLess) + "\r\n" +
                   Resources.DeltaCheckNotificationTooltipDelta + "\r\n" + string.Format(Resources.DeltaCheckNotificationDeltaValue, dto.DeltaValue, dto.IsPercent ? "%" : Resources.DeltaCheckNotificationTooltipAbsolute) + "\r\n" +
                   string.Format(Resources.DeltaCheckNotificationTooltipDays, dto.Days) + "\r\n" +
                   (string.IsNullOrEmpty(dto.AlertMessage) ? "" : HtmlHelper.ExtractPlainText(dto.AlertMessage)) +
                   "\r\n" + Resources.DeltaCheckNotificationDateText;
        }

        private void InitializeToxicologyResultToolTips()
        {
            ResultRulesSettings result = SettingsStore.GetResultSetting();
            // The null-coalescing only replaces missing settings; an empty string from settings is
            // kept and shown as empty text.
            _inconsistentToxicologyText = result.InconsistentToxicology ?? ToxicologyRxVerification.InconsistentWithDocumentedUse.ValueToString();
            _consistentToxicologyText = result.ConsistentToxicology ?? ToxicologyRxVerification.ConsistentWithDocumentedUse.ValueToString();
        }

        /// <summary>
        /// Display converter for string values such as the Flag column: the NoneReview resource
        /// text, compared case-insensitively, is shown as empty, and any other value passes through
        /// unchanged.
        /// </summary>
        private string GetRxVerification(string value)
        {
            if (!Resources.NoneReview.Equals(value, StringComparison.InvariantCultureIgnoreCase))
            {
                return value;
            }

            return string.Empty;
        }

        /// <summary>
        /// Maps the Rx verification enum to the configured texts: None becomes empty,
        /// ConsistentWithDocumentedUse becomes the consistent text, and every other value falls
        /// through to the inconsistent text.
        /// </summary>
        private string GetRxVerification(ToxicologyRxVerification value)
        {
            if (value == ToxicologyRxVerification.None)
            {
                return string.Empty;
            }

            if (value == ToxicologyRxVerification.ConsistentWithDocumentedUse)
            {
                return _consistentToxicologyText;
            }

            return _inconsistentToxicologyText;
        }

        /// <summary>
        /// Display converter for the Status column. Partial uses its own resource text; every other
        /// status, including the three named cases, uses the enum's display string.
        /// </summary>
        private string GetTestStatusString(TestStatus statusValue)
        {
            switch (statusValue)
            {
                case TestStatus.SignedOut:
                    return EnumHelper.ValueToString(TestStatus.SignedOut);
                case TestStatus.Rerun:
                    return EnumHelper.ValueToString(TestStatus.Rerun);
                case TestStatus.NotSigned:
                    return EnumHelper.ValueToString(TestStatus.NotSigned);
                case TestStatus.Partial:
                    return Resources.Partial;
                default:
                    return EnumHelper.ValueToString(statusValue);
            }
        }

        /// <summary>
        /// Shows the older results of the patient of the selected results.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ItemClickEventArgs"/> instance containing the event data.</param>
        protected override async void ShowTestDetails(object sender, ItemClickEventArgs e)
        {
            // Uses the rows selected in the result grid; with none selected the handler does
            // nothing.
            List<ResultReleaseModel> items = ErrorProvider.GetSelectedRowObjects<ResultReleaseModel>().ToList();
            if (items.Any())
            {
                // Only the first selected row decides the patient; SingleOrDefault expects at most
                // one loaded order per Id.
                OrderResultViewModel summ = _gvParentDataSource.SingleOrDefault(o => o.Id == items.First().OrderId);
                int? patientIa = summ?.PatientId;

                // A result whose order is not in the parent list, or whose order has no patient,
                // ends the handler without any message.
                if (!patientIa.HasValue)
                {
                    return;
                }

                // The selected results are passed as test ids to exclude, so the history shows
                // only other results from the 30-day window.
                List<int> excludeResultIdsFromFilter = items.Select(ii => ii.TestId).ToList();

                // The splash stays up while the history form is created asynchronously and is
                // closed just before the modal dialog opens.
                SplashHelper.ShowSplashForm(this, true, true, Resources.ResultRRPleaseWait, Resources.ResultRRCalculatingOlderResults, false, false, ParentFormState.Unlocked);
                var dlg = await ToxicologyResultHistoryForm.CreateAsync(patientIa.Value, excludeResultIdsFromFilter, TimeSpan.FromDays(30));

                try
                {
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(dlg, this);
                }
                finally
                {
                    // The dialog is disposed even when showing it throws.
                    dlg?.Dispose();
                }
            }
        }

        /// <summary>
        /// Handles the CustomRowCellEdit event of the reviewed and released columns.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="CustomRowCellEditEventArgs"/> instance containing the event data.</param>
        private void gvParent_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // Only CustomGridView2 is handled, because the editor has to be registered in that
            // view's GridControl repository.
            if (!(sender is CustomGridView2 gridView))
            {
                return;
            }

            var fiedlName = e.Column.FieldName;
            // Only the Reviewed and Released columns are affected; field names are compared
            // against the paths built from the model's property expressions.
            if (fiedlName != ExpressionHelper.GetExpressionPath<ToxicologyResultReleaseModel, bool>(r => r.Reviewed) &&
                fiedlName != ExpressionHelper.GetExpressionPath<ToxicologyResultReleaseModel, bool>(r => r.Released))
            {
                return;
            }

            string repositoryEditorKey = typeof(RepositoryItemTextEdit).Name ?? "";

            //ok first lets put any editor at cell level
            if (!_reviewButtonColumnEditors.ContainsKey(repositoryEditorKey))
            {
                // A read-only text editor with transparent background replaces the default bool
                // editor, so these cells show the Yes/No text from their display converter and
                // cannot be toggled in the grid.
                var editor = new RepositoryItemTextEdit();

                //Set look of background and fore color
                editor.Appearance.BackColor = Color.Transparent;
                editor.Appearance.ForeColor = Color.Black;
                editor.AppearanceDisabled.BackColor = Color.Transparent;
                editor.AppearanceDisabled.ForeColor = Color.Black;

                editor.ReadOnly = true;
                // The editor is added to the grid's RepositoryItems before being cached, and the
                // cache check stops it from being added again on later cells.
                gridView.GridControl.RepositoryItems.Add(editor);
                _reviewButtonColumnEditors[repositoryEditorKey] = editor;
            }

            e.RepositoryItem = (RepositoryItemTextEdit)_reviewButtonColumnEditors[repositoryEditorKey];
        }

        /// <summary>
        /// Gets the result service instance
        /// </summary>
        /// <returns></returns>
        protected override IResultServices CreateResultServices()
        {
            // Resolves the provider service from the global configuration and creates the
            // toxicology result service; callers own the instance and dispose it, as
            // GetResultEntries does.
            return global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<ResultToxicologyServices>();
        }

        /// <summary>
        /// Defines if an order can be loaded, it is added when it is not loaded yet and the limit is not reached
        /// </summary>
        /// <param name="order">The order</param>
        /// <returns><c>true</c> if the order was added; <c>false</c> otherwise.</returns>
        protected override bool CanProcessOrder(OrderResultViewModel order)
        {
            // Contains uses the order's equality, so an order already in the list is rejected
            // instead of being added twice.
            if (_gvParentDataSource.Contains(order))
            {
                return false;
            }
            else if (_gvParentDataSource.Count >= releaseSession.ToxicologyMaxAllowedOrdersReviewRelease)
            {
                return false;
            }
            else
            {
                _gvParentDataSource.Add(order);
                return true;
            }
        }

        /// <summary>
        /// Removes a loaded order
        /// </summary>
        /// <param name="order">The order</param>
        /// <returns></returns>
        protected override bool IsOrderValid(OrderResultViewModel order)
        {
            // Returns true only when the order was present and is now removed.
            return _gvParentDataSource.Remove(order);
        }

        /// <summary>
        /// Removes a loaded result
        /// </summary>
        /// <param name="result">The result data object</param>
        protected override bool IsResultValid(ResultReleaseModel result)
        {
            // A result that is not a ToxicologyResultReleaseModel becomes null for the cast, and
            // removing null finds nothing, so the call returns false.
            return _gvChildDataSource.Remove(result as ToxicologyResultReleaseModel);
        }

        /// <summary>
        /// Initializes the binding list for orders
        /// </summary>
        protected override void ValidateSelection()
        {
            // A new empty list replaces any earlier one; orders are added to it later through
            // CanProcessOrder.
            _gvParentDataSource = new BindingList<OrderResultViewModel>();
        }

        /// <summary>
        /// Marks the loaded orders once their results are loaded
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="orders">The loaded orders.</param>
        protected override void OnResultsLoaded(object sender, IEnumerable<PatientOrderDto> orders)
        {
            // The orders are materialized once so the base call and the UI-thread callback work on
            // the same items, without enumerating the source twice.
            List<PatientOrderDto> loadedOrders = orders.ToList();
            base.OnResultsLoaded(sender, loadedOrders);
            // IsLoaded is set on the UI thread because the orders are bound to the grid; orders
            // not in the parent list are skipped.
            InvokeOnUiThread3(() =>
            {
                foreach (PatientOrderDto loadedOrder in loadedOrders)
                {
                    OrderResultViewModel order = _gvParentDataSource.SingleOrDefault(o => o.Id == loadedOrder.Id);
                    if (order != null)
                    {
                        order.IsLoaded = true;
                    }
                }
            });
        }

        /// <summary>
        /// Initializes the binding list for results
        /// </summary>
        protected override void OnDataReady()
        {
            // Recreated before ConfigureResultGrid binds it, so each grid setup starts from an
            // empty result list.
            _gvChildDataSource = new BindingList<ToxicologyResultReleaseModel>();
        }

        /// <summary>
        /// Creates the result grid and marks locked results
        /// </summary>
        protected override void ConfigureReviewList()
        {
            // Builds the result grid engine with ConfigureResultGrid as its column callback,
            // allowing several rows to be selected and cells to be edited.
            GridEditor2<ToxicologyResultReleaseModel> editor = ErrorProvider.CreateEngine<ToxicologyResultReleaseModel>(ConfigureResultGrid)
                .WithMultiSelect(true)
                .WithEditable(true);
            // Rows of locked results get a distinct row style.
            editor.WithRowStyle(result => result.IsLocked, null);
            base.ConfigureReviewList();
        }

        /// <summary>
        /// Gets the results of the given orders
        /// </summary>
        /// <param name="orderIds">The order ids</param>
        /// <returns>The results</returns>
        protected override IEnumerable<ResultReleaseModel> GetResultEntries(IEnumerable<int> orderIds)
        {
            // The projection ends with ToList inside the using block, so every row is mapped
            // before the service is disposed.
            using (IResultServices services = CreateResultServices())
            {
                // Cast throws if the service returns any result that is not a
                // ResultReleaseToxicologyDTO; ProjectTo then maps the in-memory list with the
                // shared mapper configuration.
                return services.GetResultReleaseByOrderId(orderIds, null)
                    .Cast<ResultReleaseToxicologyDTO>()
                    .AsQueryable()
                    .ProjectTo<ToxicologyResultReleaseModel>(LISMapper.Instance.ConfigurationProvider)
                    .ToList();
            }
        }

        /// <inheritdoc />
        protected override void ApplyToolTips()
        {
        }

        /// <summary>
        /// Gets the orders with the given ids
        /// </summary>
        /// <param name="orderIds">The order ids</param>
        /// <returns>The orders</returns>
        protected override List<PatientOrderDto> CreateResultGroups(IEnumerable<int> orderIds)
        {
            // ToList runs inside the using block so the order query completes before the order
            // service is disposed.
            using (IOrderServices services = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<global::MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<OrderServices>())
            {
                return services.GetOrderResults(orderIds)
                    .ProjectTo<PatientOrderDto>(LISMapper.Instance.ConfigurationProvider)
                    .ToList();
            }
        }

        /// <summary>
        /// Creates the default order search of the last 90 days
        /// </summary>
        /// <returns>The order search form</returns>
        protected override OrderEntryForm2 CreateDefaultFilter()
        {
            // The default search covers orders from midnight 90 days back up to 23:59 of today.
            DateTimeArgs dateTimeArgs = new DateTimeArgs
            {
                OrderDateConfiguration = new DateRangeSelectorConfiguration
                {
                    StartDate = DateTime.Today - TimeSpan.FromDays(90),
                    EndDate = DateTime.Today + TimeSpan.FromHours(23) + TimeSpan.FromMinutes(59)
                }
            };

            // Only in-process and completed orders are both shown and pre-checked in the status
            // filter, while billing status, billing type and test type are left unrestricted.
            return new OrderEntryForm2(
                new OrderStatusArgs
                {
                    Visible = OrderStatus.InProcess | OrderStatus.Completed,
                    Checked = OrderStatus.InProcess | OrderStatus.Completed
                },
                BillingStatus.All,
                BillingType.All,
                TestType.All,
                OrderSearchFilter.OrderDate,
                false,
                dateTimeArgs,
                ResourceStrings.GetString2(215892),
                null,
                PermissionFlags2.FullAccess,
                null);
        }

        /// <summary>
        /// Creates the result entry form for the given orders
        /// </summary>
        /// <param name="orderIds">The order ids</param>
        /// <returns>The result entry form</returns>
        protected override async Task<ResultEntryForm3> FetchResultsAsync(IEnumerable<int> orderIds)
        {
            // Opens the toxicology result entry form for the given orders without extra selection
            // options.
            return await ToxicologyResultsForm.CreateAsync(orderIds, null, null, SelectionOptions.None);
        }

        /// <summary>
        /// Gets the max allowed orders that can be released
        /// </summary>
        /// <returns>The max allowed</returns>
        protected override int GetMaxRowCount()
        {
            // Same limit that CanProcessOrder applies when orders are added.
            return releaseSession.ToxicologyMaxAllowedOrdersReviewRelease;
        }

        /// <summary>
        /// Converts the result summary data object into a result data object
        /// </summary>
        /// <param name="resultSummary">The result summary data object</param>
        /// <param name="showAllTest"><c>true</c>Show all test if no comments has to be included in the report; <c>false</c> otherwise.</param>
        /// <returns>The result config instance</returns>
        protected override IPreviewResultConfig ConvertToPreviewConfig(ResultReleaseModel resultSummary, bool showAllTest = false)
        {
            // Any result that is not a toxicology model yields no preview config.
            if (!(resultSummary is ToxicologyResultReleaseModel result))
            {
                return null;
            }

            // The preview config copies the report fields of the result, with the Rx verification
            // enum turned into its display string.
            return new ToxicologyPreviewResultConfig
            {
               ShowAllTest = false,
               Category = ReportCategory.Toxicology,
               OrderId = result.OrderId,
               TestId = result.TestId,
               CutOff = result.CutOff,
               ReportAs = result.ReportAs,
               ToxicologyVerificationValue = result.RxVerification.ValueToString(),
               SpecialResult = result.SpecialResult,
               ResultComment = result.Comments,
               ClinicalRangeComment = result.ClinicalRangeComment
            };
        }

        /// <summary>
        /// Determines whether the form can be opened, otherwise shows a message.
        /// </summary>
        /// <returns></returns>
        protected override bool CanCloseForm()
        {
            // Returns true only when a license setting exists and has the toxicology result
            // feature enabled; otherwise a message dialog naming the module is shown and false is
            // returned.
            LicenseSetting licenseSetting = SettingsStore.LoadSetting<LicenseSetting>();
            if (licenseSetting != null && licenseSetting.IsFeatureEnabled(LicenseModule.ToxicologyResult))
            {
                return true;
            }

            WinFormsHelpers.ShowDialogTracked(new MessageDialog(string.Format(LicenseMessages.UNSUPPORTED_FEATURE, LicenseModule.ToxicologyResult.ToString()), "", false), this);
            return false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only during explicit disposal, then lets the base
            // class release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout code: each BeginInit and SuspendLayout here is paired with an EndInit or
        /// ResumeLayout further down, so changes made in between are applied together at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToxicologyResultReviewForm));
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            this.HeaderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BottomPanel)).BeginInit();
            this.BottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AutoRefreshCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(((ScannerForm)this).HeaderPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // BottomPanel
            // 
            this.BottomPanel.Location = new System.Drawing.Point(0, 589);
            // 
            // SearchButton
            // 
            this.SearchButton.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9.25F);
            this.SearchButton.Appearance.Options.UseFont = true;
            this.SearchButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.GetString2(213446))));
            // 
            // OrderList
            // 
            this.OrderList.AutoFit = true;
            // 
            // ErrorProvider
            // 
            this.ErrorProvider.AutoFit = true;
            this.ErrorProvider.Size = new System.Drawing.Size(1272, 277);
            // 
            // HeaderPanel
            // 
            ((ScannerForm)this).HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            ((ScannerForm)this).HeaderPanel.Appearance.Options.UseBackColor = true;
            // 
            // ToxicologyResultReviewForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1278, 621);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString2(216557))));
            this.IconOptions.ShowIcon = false;
            this.Name = ResourceStrings.GetString2(216646);
            this.Text = ResourceStrings.GetString2(216701);
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BottomPanel)).EndInit();
            this.BottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AutoRefreshCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(((ScannerForm)this).HeaderPanel)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Creates the columns and bar items of the result grid
        /// </summary>
        /// <param name="editor">The grid editor</param>
        private void ConfigureResultGrid(GridEditor2<ToxicologyResultReleaseModel> editor)
        {
            // Binds the result list and defines the columns. In each AddColumn the third argument
            // hooks the custom cell editor, the fourth converts the value to display text, and the
            // last supplies the tooltip text. Hidden Id, OrderId and OrderCode columns keep those
            // values in the grid without showing them, and the hidden Sort column fixes the
            // ascending row order. The bar items attach toolbar buttons to their handlers; the
            // older-results button calls ShowTestDetails.
            editor.WithDataSource(_gvChildDataSource)
                .AddColumn(result => result.Id,
                    column => column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization(),
                    null, null, null, null)
                .AddColumn(result => result.TestCode,
                    column => column.WithCaption(Resources.TestCode).WithAllowFocus(false),
                    null, null, null, null)
                .AddColumn(result => result.TestName,
                    column => column.WithCaption(Resources.TestName).WithWidth(200).WithAllowFocus(false),
                    null, null, null, null)
                .AddColumn(result => result.DecimalResult,
                    column => column.WithCaption(Resources.DecimalResult),
                    null, null, null, null)
                .AddColumn(result => result.ReportAs,
                    column => column.WithCaption(Resources.ReportAsResults),
                    null, null, null, null)
                .AddColumn(result => result.CutOffOrReferenceRange,
                    column => column.WithCaption(Resources.Cutoff).WithAllowFocus(false),
                    null, null, null, null)
                .AddColumn(result => result.DeltaCheckText,
                    column => column.WithCaption(Resources.ResultDeltaChecktext).WithAllowFocus(false).WithWidth(80),
                    null, null, null, GetDeltaCheckTooltipText)
                .AddColumn(result => result.RxVerification,
                    column => column.WithCaption(ResourceStrings.GetString2(200405)).WithAllowFocus(false).WithAllowFilter(false).WithAutoFilter(false).WithAllowGroup(false).WithAllowSort(false),
                    null, GetRxVerification, null, null)
                .AddColumn(result => result.Flag,
                    column => column.WithCaption(Resources.FlagResult).WithAllowFocus(false).WithVisible(false),
                    null, GetRxVerification, null, null)
                .AddColumn(result => result.Comments,
                    column => column.WithCaption(Resources.Comments).WithAllowFocus(false),
                    null, FormatResultComment, null,
                    result => !string.IsNullOrEmpty(result.Comments) ? Resources.ResultRRTooltipCommentTooltip : string.Empty)
                .AddColumn(result => result.Reviewed,
                    column => column.WithCaption(Resources.Reviewed).WithAllowFocus(false).WithAutoFilter(false),
                    gvParent_CustomRowCellEdit, MIVITIX.Core.BusinessLogic.Utils.Converters.BoolToYesNo, null, null)
                .AddColumn(result => result.Released,
                    column => column.WithCaption(Resources.Released).WithAllowFocus(false).WithAutoFilter(false),
                    gvParent_CustomRowCellEdit, MIVITIX.Core.BusinessLogic.Utils.Converters.BoolToYesNo, null, null)
                .AddColumn(result => result.Status,
                    column => column.WithCaption(Resources.Status).WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center).WithVisible(false).WithAllowFocus(false),
                    null, GetTestStatusString, null, null)
                .AddColumn(result => result.OrderId,
                    column => column.WithCaption(ResourceStrings.GetString2(390535)).WithVisible(false).WithAllowFocus(false),
                    null, null, null, null)
                .AddColumn(result => result.OrderCode,
                    column => column.WithCaption(ResourceStrings.GetString2(6824)).WithVisible(false).WithAllowFocus(false),
                    null, null, null, null)
                .AddColumn(result => result.Sort,
                    column => column.WithCaption(ResourceStrings.GetString2(221224)).WithSortOrder(ColumnSortOrder.Ascending).WithAllowFocus(false).WithVisible(false).HideFromCustomization(),
                    null, null, null, null)
                .AddBarItem(new LISBarItem { Name = "barChart", Caption = Resources.LineChart, Image = Resources.Minus, ClickEvent = HandleCancelItemClick })
                .AddBarItem(new LISBarItem { Name = NoResultsMessage, Caption = Resources.OlderResults, ClickEvent = ShowTestDetails })
                .AddBarItem(new LISBarItem { Name = InvalidStatusMessage, Caption = ResourceStrings.GetString2(16329), ClickEvent = HandleSearchItemClick })
                .AddBarItem(new LISBarItem { Name = DuplicateMessage, Caption = Resources.Reviewed, ClickEvent = HandleHelpItemClick })
                .AddBarItem(new LISBarItem { Name = ReleasedMessage, Caption = ResourceStrings.GetString2(211466), ClickEvent = OnToolbarItemClick })
                .AddBarItem(new LISBarItem { Name = CancelledMessage, Caption = ResourceStrings.GetString2(211497), ClickEvent = HandleFilterItemClick });
        }
    }
}
