/*
 * Drives a DevExpress form for reviewing and releasing pathology results, built on the
 * CaseConcurrencyView base, which calls the overridden hooks here. Orders picked for the session
 * go into orderBindingList and their results into resultBindingSource. The base reads both through
 * OrderDataSource and ResultDataSource. orderBindingList is assigned only in ValidateSelection and
 * resultBindingSource only in OnDataReady, so the hooks that touch them rely on the base calling
 * those two first. Data comes from result and order services created per call and mapped to view
 * models with AutoMapper. The filter toolbar action checks the pathology license, then hands the
 * selected result ids back to the base under a splash screen.
 */
namespace App.Billing
{
    using AutoMapper.QueryableExtensions;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraSplashScreen;
    using LIS;
    using LIS.Automapper;
    using LIS.Enums;
    using LIS.Express.Core.BarItems;
    using LIS.Express.Forms.Orders;
    using LIS.Services.Setting;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry;
    using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
    using MIVITIX.Core.BusinessLogic.Services.Results.Pathology;
    using MIVITIX.Core.BusinessLogic.Utils;
    using MIVITIX.Core.DataTransferObjects.Results.Pathology;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Environment;
    using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    [Area(typeof(ResourceEntry41))]
    internal class PathologyResultReleaseForm : CaseConcurrencyView
    {
        /// <summary>
        /// Caches grid editors by type name so the read-only text editor is built and registered
        /// with the grid only once per form, however many cells ask for it.
        /// </summary>
        private readonly Dictionary<string, RepositoryItem> repositoryItems;
        /// <summary>
        /// Orders in the current release session, capped at the session maximum; null until
        /// ValidateSelection runs.
        /// </summary>
        private BindingList<OrderResultViewModel> orderBindingList;
        /// <summary>
        /// Result rows shown in the review grid; null until OnDataReady runs, and bound to the grid
        /// by ConfigureColumns.
        /// </summary>
        private BindingList<PathologyResultModel> resultBindingSource;
        private IContainer components;

        public PathologyResultReleaseForm()
        {
            InitializeComponent();
            // InitializeComponent does not use the cache, so creating it afterwards is safe for
            // construction order.
            repositoryItems = new Dictionary<string, RepositoryItem>();
        }

        protected override ConcurrenceArea ConcurrenceArea => ConcurrenceArea.PathologyResultsRelease;

        protected override IEnumerable<OrderResultViewModel> OrderDataSource => orderBindingList;

        protected override IEnumerable<ResultReleaseModel> ResultDataSource => resultBindingSource;

        /// <summary>
        /// Constructors cannot await, so this factory builds the form and awaits the load of result
        /// entries for the given order ids before handing it back.
        /// </summary>
        public static async Task<PathologyResultReleaseForm> CreateAsync(IEnumerable<int> orderId)
        {
            var form = new PathologyResultReleaseForm();
            await form.LoadResultEntriesAsync(orderId);

            return form;
        }

        /// <summary>
        /// Display text for the hidden Status column. Approved gets a fixed literal label, and
        /// every other status uses EnumHelper.ValueToString, which is what the default branch does
        /// too.
        /// </summary>
        private string GetTestStatus(TestStatus status)
        {
            switch (status)
            {
                case TestStatus.Validated:
                    return EnumHelper.ValueToString(TestStatus.Validated);

                case TestStatus.Released:
                    return EnumHelper.ValueToString(TestStatus.Released);

                case TestStatus.Entered:
                    return EnumHelper.ValueToString(TestStatus.Entered);

                case TestStatus.Approved:
                    return "Candidato a liberar";

                default:
                    return EnumHelper.ValueToString(status);
            }
        }

        /// <summary>
        /// Wired only to the Reviewed and Released columns in ConfigureColumns; it replaces their
        /// default editor with a shared read-only, transparent text editor so the flags cannot be
        /// toggled in the grid.
        /// </summary>
        private void resultsView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // Events from any view that is not a CustomGridView2 leave the cell editor unchanged.
            if (!(sender is CustomGridView2 view))
            {
                return;
            }

            var fieldName = e.Column.FieldName;
            // Falls through to the editor swap only when the column is Reviewed or Released; any
            // other field name returns early.
            if (fieldName != ExpressionHelper.GetExpressionPath<PathologyResultModel, bool>(x => x.Reviewed))
            {
                var column = e.Column.FieldName;

                if (column != ExpressionHelper.GetExpressionPath<PathologyResultModel, bool>(x => x.Released))
                {
                    return;
                }
            }

            var name = typeof(RepositoryItemTextEdit).Name;
            RepositoryItemTextEdit repositoryItemTextEdit;

            // First use creates the editor and adds it to the grid's RepositoryItems; later cells
            // reuse the cached instance instead of adding duplicates.
            if (!repositoryItems.ContainsKey(name))
            {
                repositoryItemTextEdit = new RepositoryItemTextEdit
                {
                    Appearance =
                    {
                        BackColor = Color.Transparent,
                        ForeColor = Color.Black,
                    },
                    AppearanceDisabled =
                    {
                        BackColor = Color.Transparent,
                        ForeColor = Color.Black,
                    },
                    ReadOnly = true,
                };

                view.GridControl.RepositoryItems.Add(repositoryItemTextEdit);
                repositoryItems[name] = repositoryItemTextEdit;
            }
            else
            {
                repositoryItemTextEdit = (RepositoryItemTextEdit)repositoryItems[name];
            }

            e.RepositoryItem = repositoryItemTextEdit;
        }

        /// <summary>
        /// Acts as both check and add: a true result means the order has already been appended. It
        /// rejects an order already present (by list equality) and stops at the session cap; with a
        /// cap of 20 and 20 orders listed, the 21st returns false.
        /// </summary>
        protected override bool CanProcessOrder(OrderResultViewModel order)
        {
            if (orderBindingList.Contains(order) || orderBindingList.Count >= releaseSession.PathologyMaxAllowedOrdersReviewRelease)
            {
                return false;
            }

            orderBindingList.Add(order);

            return true;
        }

        /// <summary>
        /// Despite the name, this removes the order and returns true only if it was in the list.
        /// </summary>
        protected override bool IsOrderValid(OrderResultViewModel order)
        {
            return orderBindingList.Remove(order);
        }

        /// <summary>
        /// The as cast yields null for a result that is not a PathologyResultModel, so such a
        /// result is reported as not removed.
        /// </summary>
        protected override bool IsResultValid(ResultReleaseModel result)
        {
            return resultBindingSource.Remove(result as PathologyResultModel);
        }

        protected override void ValidateSelection()
        {
            // The base sees the new instance at once because OrderDataSource reads the field on
            // every access.
            orderBindingList = new BindingList<OrderResultViewModel>();
        }

        protected override void OnResultsLoaded(object sender, IEnumerable<PatientOrderDto> orders)
        {
            // Materialized once so the base and the UI-thread callback walk the same snapshot
            // rather than enumerating the source twice.
            var loadedOrders = orders.ToList();
            base.OnResultsLoaded(sender, loadedOrders);

            // The binding list feeds the grid, so the IsLoaded flags are changed on the UI thread;
            // loaded orders not in the session list are skipped, and SingleOrDefault throws if two
            // listed orders share an Id.
            InvokeOnUiThread3(() =>
            {
                foreach (var loadedOrder in loadedOrders)
                {
                    var order = orderBindingList.SingleOrDefault(x => x.Id == loadedOrder.Id);
                    if (order != null)
                    {
                        order.IsLoaded = true;
                    }
                }
            });
        }

        protected override void OnDataReady()
        {
            // Each data-ready pass starts from an empty result list.
            resultBindingSource = new BindingList<PathologyResultModel>();
        }

        protected override void ConfigureReviewList()
        {
            // Builds the review grid with multi-select and editing on, and a row style keyed on
            // each result's IsLocked flag.
            ErrorProvider.CreateEngine<PathologyResultModel>(ConfigureColumns)
                .WithMultiSelect(true)
                .WithEditable(true)
                .WithRowStyle(x => x.IsLocked, null);

            base.ConfigureReviewList();
        }

        /// <summary>
        /// Only TestCode, TestName, Reviewed and Released are visible. The hidden Sort column still
        /// orders rows ascending, and the bar items bind base-defined names to their click
        /// handlers.
        /// </summary>
        private void ConfigureColumns(GridEditor2<PathologyResultModel> editor)
        {
            editor.WithDataSource(resultBindingSource)
                .AddColumn(m => m.Id, c => c
                   .WithCaption("Id")
                   .WithVisible(false)
                   .HideFromCustomization(), null, null, null, null)
                .AddColumn(m => m.TestCode, c => c
                   .WithCaption("Test code")
                   .WithWidth(100)
                   .WithAllowFocus(false), null, null, null, null)
                .AddColumn(m => m.TestName, c => c
                   .WithCaption(LIS.Properties.Resources.TestName)
                   .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill)
                   .WithAllowFocus(false), null, null, null, null)
                .AddColumn(m => m.Reviewed, c => c
                   .WithCaption("Reviewed")
                   .WithWidth(100)
                   .WithAllowFocus(false)
                   .WithAutoFilter(false), resultsView_CustomRowCellEdit, Converters.BoolToYesNo, null, null)
                .AddColumn(m => m.Released, c => c
                   .WithCaption("Released")
                   .WithWidth(100)
                   .WithAllowFocus(false)
                   .WithAutoFilter(false), resultsView_CustomRowCellEdit, Converters.BoolToYesNo, null, null)
                .AddColumn(m => m.Status, c => c
                   .WithCaption("Status")
                   .WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center)
                   .WithVisible(false)
                   .WithAllowFocus(false), null, GetTestStatus, null, null)
                .AddColumn(m => m.OrderId, c => c
                   .WithCaption(LIS.Properties.Resources.Order)
                   .WithVisible(false)
                   .WithAllowFocus(false), null, null, null, null)
                .AddColumn(m => m.OrderCode, c => c
                   .WithCaption(LIS.Properties.Resources.SampleIDs)
                   .WithVisible(false)
                   .WithAllowFocus(false), null, null, null, null)
                .AddColumn(m => m.Sort, c => c
                   .WithCaption("Sort")
                   .WithSortOrder(ColumnSortOrder.Ascending)
                   .WithAllowFocus(false)
                   .WithVisible(false)
                   .HideFromCustomization(), null, null, null, null)
                .AddBarItem(new LISBarItem
                {
                    Name = "btnRemove",
                    Caption = LIS.Properties.Resources.RemoveNoteBookItem,
                    Image = LIS.Properties.Resources.Minus,
                    ClickEvent = HandleCancelItemClick,
                })
                .AddBarItem(new LISBarItem
                {
                    Name = NoResultsMessage,
                    Caption = LIS.Properties.Resources.AddOrderMenu,
                    ClickEvent = ShowTestDetails,
                })
                .AddBarItem(new LISBarItem
                {
                    Name = InvalidStatusMessage,
                    Caption = LIS.Properties.Resources.CleanOrderMenu,
                    ClickEvent = HandleSearchItemClick,
                })
                .AddBarItem(new LISBarItem
                {
                    Name = DuplicateMessage,
                    Caption = LIS.Properties.Resources.MenuOrdersSearch,
                    ClickEvent = HandleHelpItemClick,
                })
                .AddBarItem(new LISBarItem
                {
                    Name = ReleasedMessage,
                    Caption = LIS.Properties.Resources.FindOrdersByPatient,
                    ClickEvent = OnToolbarItemClick,
                })
                .AddBarItem(new LISBarItem
                {
                    Name = CancelledMessage,
                    Caption = "Filter",
                    ClickEvent = HandleFilterItemClick,
                });
        }

        protected override async void HandleFilterItemClick(object sender, ItemClickEventArgs e)
        {
            // CanCloseForm performs the pathology license check here; without the license a
            // message is shown and nothing is processed.
            if (!CanCloseForm())
            {
                return;
            }

            var resultIds = ErrorProvider.SelectedIds.ToList();
            // With no rows selected the click does nothing and no splash is shown.
            if (!resultIds.Any())
            {
                return;
            }

            // The splash locks the parent form while the selected ids are processed; the finally
            // block closes it even if SelectResultIdsAsync throws.
            SplashHelper.ShowSplashForm(this, true, true, "Please wait", "Processing...", false, false, ParentFormState.Locked);
            try
            {
                await SelectResultIdsAsync(resultIds);
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
        }

        protected override bool CanCloseForm()
        {
            var licenseSetting = SettingsStore.LoadSetting<LicenseSetting>();
            // A missing license setting counts as not enabled, because the null-conditional result
            // falls back to false.
            if (licenseSetting?.IsFeatureEnabled(LicenseModule.PathologyResult) ?? false)
            {
                return true;
            }

            WinFormsHelpers.ShowDialogTracked(new MessageDialog(string.Format(LicenseMessages.UNSUPPORTED_FEATURE, LicenseModule.PathologyResult.ToString()), "", false), this);
            return false;
        }

        protected override IEnumerable<ResultReleaseModel> GetResultEntries(IEnumerable<int> orderId)
        {
            // The service is created per call and disposed in the finally block below.
            IResultServices services = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ResultPathologyServices>();

            try
            {
                // ToList runs the query inside the try, before the service is disposed. The Cast
                // throws if any returned entry is not a ResultReleasePathologyDTO.
                return services.GetResultReleaseByOrderId(orderId).Cast<ResultReleasePathologyDTO>().AsQueryable().ProjectTo<PathologyResultModel>(LISMapper.Instance.ConfigurationProvider).ToList();
            }
            finally
            {
                services?.Dispose();
            }
        }

        protected override void ApplyToolTips()
        {
        }

        protected override List<PatientOrderDto> CreateResultGroups(IEnumerable<int> orderId)
        {
            // The using block disposes the order service; ToList forces the projection to run
            // while it is still open.
            using (IOrderServices services = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderServices>())
            {
                return services.GetOrderResults(orderId).ProjectTo<PatientOrderDto>(LISMapper.Instance.ConfigurationProvider).ToList();
            }
        }

        protected override OrderEntryForm2 CreateDefaultFilter()
        {
            // The default date range runs from midnight 90 days before today through 23:59 today.
            var orderDateArgs = new DateTimeArgs
            {
                OrderDateConfiguration = new LIS.Express.Controls.ExpressDate.DateRangeSelectorConfiguration
                {
                    StartDate = DateTime.Today - TimeSpan.FromDays(90),
                    EndDate = DateTime.Today + TimeSpan.FromHours(23) + TimeSpan.FromMinutes(59)
                },
            };

            // Visible and Checked differ: Capture is pre-checked but not listed as visible, and
            // Paused is visible but starts unchecked.
            var orderStatusArgs = new OrderStatusArgs
            {
                Visible = OrderStatus.Entered | OrderStatus.InProgress | OrderStatus.Validated | OrderStatus.Paused,
                Checked = OrderStatus.Capture | OrderStatus.InProgress | OrderStatus.Validated | OrderStatus.Entered,
            };

            return
                new OrderEntryForm2(
                    orderStatusArgs, // OrderStatusArgs
                    BillingStatus.Permitted | BillingStatus.Warned | BillingStatus.Paid | BillingStatus.InBatch | BillingStatus.Pending | BillingStatus.Reviewed | BillingStatus.Overridden, // BillingStatus
                    BillingType.Insurance | BillingType.Self, // BillingType
                    TestType.Pathology, // TestType
                    OrderSearchFilter.PatientName | OrderSearchFilter.PatientCode, // OrderSearchFilter
                    false,
                    orderDateArgs, // DateArgs
                    "Pend. x Resultados",
                    null,
                    PermissionFlags2.ReadOnly | PermissionFlags2.WriteOnly,
                    null);
        }

        protected override async Task<ResultEntryForm3> FetchResultsAsync(IEnumerable<int> orderId)
        {
            // Result entry is opened through AdditionalFeesForm with no extra selection options.
            return await AdditionalFeesForm.CreateAsync(orderId, null, null, SelectionOptions.None);
        }

        protected override int GetMaxRowCount()
        {
            // The same session cap that CanProcessOrder enforces when adding orders.
            return releaseSession.PathologyMaxAllowedOrdersReviewRelease;
        }

        protected override void ShowPreview(IReadOnlyCollection<ResultReleaseModel> results)
        {
            // Builds one preview config per non-deleted report of each result. A result with three
            // reports, one of them deleted, gives two configs; a result with no live reports adds
            // none.
            IEnumerable<IPreviewResultConfig> previewResults = results.Cast<PathologyResultModel>().SelectMany(x => x.Reports.Where(r => !r.Deleted), (x, report) => new PathologyPreviewResultConfig
            {
                ShowAllTest = false,
                Category = MIVITIX.LIS.Reports.Express.Enums.ReportCategory.Pathology,
                OrderId = x.OrderId,
                TestId = x.TestId,
                Status = report.Status,
                ReportId = report.Id,
                Sort = report.Sort,
                Comment = report.ResultComment,
                ReportName = report.ReportName,
                Key = report.Key
            }).ToList();

            ShowPreviewReport(previewResults);
        }

        protected override IResultServices CreateResultServices()
        {
            // Returns a new pathology result service that the caller must dispose, unlike
            // GetResultEntries, which disposes its own.
            return GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ResultPathologyServices>();
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose, not from the finalizer
            // path.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Each BeginInit and SuspendLayout at the top pairs with an EndInit or ResumeLayout at the
        /// end, so layout stays deferred until all properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(PathologyResultReleaseForm));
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
            SearchButton.Appearance.Font = new Font("Tahoma", 9.25F);
            SearchButton.Appearance.Options.UseFont = true;
            SearchButton.ImageOptions.Image = (Image)resources.GetObject("SearchButton.ImageOptions.Image");
            // 
            // OrderList
            // 
            OrderList.AutoFit = true;
            // 
            // ErrorProvider
            // 
            ErrorProvider.AutoFit = true;
            ErrorProvider.Size = new Size(1272, 277);
            // 
            // HeaderPanel
            // 
            ((ScannerForm)this).HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            ((ScannerForm)this).HeaderPanel.Appearance.Options.UseBackColor = true;
            // 
            // PathologyResultReleaseForm
            // 
            Appearance.BackColor = Color.White;
            Appearance.ForeColor = Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            AutoScaleDimensions = new SizeF(6F, 13F);
            ClientSize = new Size(1278, 621);
            IconOptions.Icon = (Icon)resources.GetObject("$this.IconOptions.Icon");
            IconOptions.ShowIcon = false;
            Name = "PathologyResultReleaseForm";
            Text = "Pathology Results Release";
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
    }
}
