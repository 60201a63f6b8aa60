/*
 * Builds a window that collects orders into a grid of BatchExportDTO rows and writes them out as a
 * batch file. Rows arrive three ways: through the order search dialog, through barcode scans, and
 * by re-querying after an order is edited. Each path fetches rows through the shared OrderService
 * and sets Index values so the grid sorts by arrival. Scans are queued as BackgroundJob items and
 * drained off the UI thread, with grid changes marshalled back through InvokeOnUiThread3. The
 * export button hands all grid rows to BatchSearchService, writes one line per row to the chosen
 * file, and then removes the selected rows.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Express.Forms.Orders.Enums;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Results.Toxicology;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Services.Orders;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Core.Extensions.Schedulers;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Interfaces.ABSciex;
using MIVITIX.LIS.Logging.NLog;
using MIVITIX.LIS.Zebra.Scanners;
using MIVITIX.LIS.Zebra.Scanners.Enums;
using MIVITIX.LIS.Zebra.Scanners.Services;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    [Area(typeof(ResourceEntry01))]
    internal class BatchExportForm : ScannerForm
    {
        /// <summary>
        /// Bar item names shared by ConfigureGrid, which registers the buttons, and OnChangeRow,
        /// which toggles them by these names, so both must keep the same values.
        /// </summary>
        private const string DeleteButtonName = "barButtonItemDelete";
        private const string EditOrderButtonName = "barButtonItemEditOrder";

        /// <summary>
        /// Typed presenter returned by CreateDataSource in InitializeGrid; row reads and binds go
        /// through it, while _BatchGridView is the control and its MainGridView.
        /// </summary>
        private IGridPresenter<BatchExportDTO> _batchGridView;
        /// <summary>
        /// Created once in the constructor and disposed in Dispose; it is called from pool threads
        /// by LoadBatchesAsync, ReloadDataAsync and the scan jobs.
        /// </summary>
        private readonly OrderService _orderBatchService;
        /// <summary>
        /// Pending scan lookups: OnBarcodeScanned enqueues on the scanner callback and UserMethod
        /// dequeues on a pool thread, so a concurrent queue is used.
        /// </summary>
        private ConcurrentQueue<BackgroundJob> _scannerBatchCodeQueue;

        private IContainer components;
        private PanelControl topPanel;
        private SimpleButton btnExportCsv;
        private SimpleButton btnSearch;
        private PanelControl gridPanel;
        private BillingSummaryPanel _BatchGridView;

        public BatchExportForm()
        {
            InitializeComponent();

            _orderBatchService = GlobalConfiguration.Current.Services
                .Get<IProviderService>()
                .Create<OrderService>();

            // InitializeComponent must run before this, because it creates _BatchGridView, which
            // InitializeGrid dereferences.
            InitializeGrid();

            // Asks the ScannerForm base for barcode events, which arrive in OnBarcodeScanned.
            SubscriptionScannerEvents = SubscriptionEvent.Barcode;

            _scannerBatchCodeQueue = new ConcurrentQueue<BackgroundJob>();
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                // The order service is owned by this form, so it is disposed here along with the
                // designer components.
                _orderBatchService.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeGrid()
        {
            // ConfigureGrid supplies the columns, bar items and rebuild callback. PrintRequested
            // carries selection counts to OnChangeRow, and LayoutReset restores the Index sort.
            // AutoRefresh is off, so the grid is refilled by the explicit binds in this class.
            _batchGridView = this._BatchGridView.CreateDataSource<Order, BatchExportDTO>(ConfigureGrid);
            this._BatchGridView.PrintRequested += OnChangeRow;
            this._BatchGridView.LayoutReset += AfterGetDataTableEvent;
            this._BatchGridView.AutoRefresh = false;
        }

        private void AfterGetDataTableEvent(object sender, EventArgs e)
        {
            // After a layout reset, drops any user sort and sorts ascending on the hidden Index
            // column, so rows show in the order they were added. GetExpressionPath turns the
            // lambda into the column name; if that column is absent, no sort is added.
            _BatchGridView.MainGridView.ClearSorting();

            string propertyName = ExpressionHelper.GetExpressionPath<BatchExportDTO, int>(p => p.Index);

            GridColumn column = _BatchGridView.MainGridView.Columns[propertyName];
            if (column != null)
            {
                _BatchGridView.MainGridView.SortInfo.Add(column, ColumnSortOrder.Ascending);
            }
        }

        /// <summary>
        /// Re-reads every visible row from the service while keeping each row's position. An
        /// Id-to-Index map is taken before Unbind, the fresh DTOs get their old Index back, and
        /// they are rebound in Index order. Example: Id 7 at Index 0 and Id 3 at Index 1 may come
        /// back from GetDataBatch as 3 then 7; they get Index 1 and 0 again and bind as 7, 3. A
        /// duplicate visible Id makes Add throw, and a returned Id missing from the map makes
        /// Single throw.
        /// </summary>
        private async Task ReloadDataAsync()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(397571), false, false, ParentFormState.Locked);

            List<BatchExportDTO> datas = _batchGridView.GetVisibleRows().ToList();
            List<int> ids = datas.Select(s => s.Id).ToList();

            Dictionary<int, int> old = new Dictionary<int, int>();
            foreach (BatchExportDTO d in datas)
            {
                old.Add(d.Id, d.Index);
            }

            // The grid is emptied and left unsorted during the query, and the splash stays up
            // until the rebound rows are in place.
            _batchGridView.Unbind();
            _BatchGridView.MainGridView.ClearSorting();

            List<BatchExportDTO> modelsSearched = await Task.Run(() =>
                _orderBatchService.GetDataBatch(ids).ToList());

            foreach (BatchExportDTO item in modelsSearched)
            {
                KeyValuePair<int, int> keyValuePair = old.Single(s => s.Key == item.Id);
                item.Index = keyValuePair.Value;
            }

            List<BatchExportDTO> modelsOrderBy = modelsSearched.OrderBy(m => m.Index).ToList();

            _batchGridView.BindRows(modelsOrderBy);
            SplashHelper.CloseSplash(true);
        }

        private void OnChangeRow(object sender, SelectedRowsEventArgs r)
        {
            // Export needs at least one selected row. Delete shows for one or more rows, and edit
            // shows only for exactly one, which matches the Single() call in
            // barButtonItemEditOrder_ItemClick.
            btnExportCsv.Enabled = r.SelectedRows > 0;
            _batchGridView.SetColumnsVisibility(r.SelectedRows > 0, new[] { DeleteButtonName });
            _batchGridView.SetColumnsVisibility(r.SelectedRows == 1, new[] { EditOrderButtonName });
        }

        private async void FormFilterSearch_Click(object sender, EventArgs e)
        {
            // Opens the order search dialog with fixed filter arguments. The splash closes before
            // the modal dialog appears and shows again only for the load. On OK, the de-duplicated
            // SelectedIds are appended through LoadBatchesAsync; any other result leaves the grid
            // unchanged.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                null, false, false, ParentFormState.Locked);

            using (OrderEntryForm2 orderEntryForm = new OrderEntryForm2(
                       (OrderStatus)(-33),
                       (BillingStatus)127,
                       (BillingType)3,
                       (TestType)512,
                       (OrderSearchFilter)1,
                       false,
                       null,
                       Text,
                       null,
                       PermissionFlags2.ReadOnly | PermissionFlags2.WriteOnly,
                       null))
            {
                SplashHelper.CloseSplash(true);
                if (WinFormsHelpers.ShowDialogTracked(orderEntryForm, this) != DialogResult.OK)
                {
                    return;
                }

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                    null, false, false, ParentFormState.Locked);
                await LoadBatchesAsync(orderEntryForm.SelectedIds.Distinct().ToList());
                SplashHelper.CloseSplash(true);
            }
        }

        private async void FormSearch_Close_Click(object sender, EventArgs e)
        {
            // Click handler of the export button. A default file name is fetched on a pool thread,
            // and the user then confirms a path; cancelling returns before anything is written or
            // removed.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                null, false, false, ParentFormState.Locked);

            using (BatchSearchService batchSearchService = GlobalConfiguration.Current.Services
                       .Get<IProviderService>()
                       .Create<BatchSearchService>())
            {
                string newFileName = await Task.Run(() => batchSearchService.GetDefaultFileName());
                SplashHelper.CloseSplash(true);

                using (SaveFileDialog save = new SaveFileDialog())
                {
                    save.FileName = newFileName;
                    save.DefaultExt = ".csv";
                    save.Filter = "CSV|*.csv";
                    if (WinFormsHelpers.ShowCommonDialog(save, this) != DialogResult.OK)
                    {
                        return;
                    }

                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                        null, false, false, ParentFormState.Locked);
                    // Takes every grid row, not just the selected ones. The path, instrument code
                    // and user id are read on the UI thread before Task.Run hands them to Export.
                    List<BatchExportDTO> models = _batchGridView.GetRows().ToList();
                    string fileName = save.FileName;
                    string instrumentCode = ABSciexParser.InstrumentCode;
                    int? userId = UserAuthenticator.CurrentUserId;

                    await Task.Run(() => batchSearchService.Export(fileName, instrumentCode, userId, models));

                    // After Export, the file is opened with append set to false, so it ends up
                    // holding one line per row: the code, a pipe, and Run plus one. For example,
                    // Code ABC with Run 0 gives "ABC|1".
                    StreamWriter streamWriter = new StreamWriter(fileName, false);
                    models.ForEach(data => streamWriter.WriteLine($"{data.Code}|{data.Run + 1}"));
                    streamWriter.Close();

                    // Then removes only the selected rows from the grid.
                    _BatchGridView.DeleteSelectedRecords();
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        private void barButtonItemDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            _BatchGridView.DeleteSelectedRecords();
        }

        private async void barButtonItemEditOrder_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens the single selected order for editing, then reloads all visible rows so the
            // edits appear. Single() throws unless exactly one id is selected; OnChangeRow shows
            // this button only for that case.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(397315), false, false, ParentFormState.Locked);
            int orderId = _batchGridView.GetRowIds().Single();
            using (OrderRequisitionForm2 orderRequisitionForm = new OrderRequisitionForm2())
            {
                SplashHelper.CloseSplash(true);
                await orderRequisitionForm.ShowOrder(this, OrderEditSource.Default, orderId, true);
                await ReloadDataAsync();
            }
        }

        /// <summary>
        /// An async void wrapper, so the Task-returning reload can serve as the grid build action
        /// registered in ConfigureGrid.
        /// </summary>
        private async void ReloadAfterEdit()
        {
            await ReloadDataAsync();
        }

        /// <summary>
        /// Fetches DTOs for the given ids on a pool thread and drops those already visible. The
        /// rest are numbered after the current rows: with 3 visible rows and 2 new ones, the new
        /// rows get Index 3 and 4. This method does no splash handling; its caller shows and closes
        /// it.
        /// </summary>
        private async Task LoadBatchesAsync(IEnumerable<int> ids)
        {
            List<BatchExportDTO> modelsSearched = await Task.Run(() =>
                _orderBatchService.GetDataBatch(ids).ToList());

            List<int> existingIds = _batchGridView.GetVisibleRows().Select(s => s.Id).ToList();

            List<BatchExportDTO> modelsFiltered = modelsSearched
                .Where(w => !existingIds.Contains(w.Id))
                .ToList();

            int indexStart = _batchGridView.GetVisibleRows().Count();
            for (int i = 0; i < modelsFiltered.Count; ++i)
            {
                modelsFiltered[i].Index = indexStart + i;
            }

            _batchGridView.BindRows(modelsFiltered);
        }

        /// <summary>
        /// Returns true when the scanner service is supported and reports at least one scanner,
        /// logging each scanner's type, model, serial, id, firmware and guid. An unsupported
        /// service or no scanners gives false, and any exception is logged and also gives false.
        /// </summary>
        private static bool IsScannerAvailable()
        {
            try
            {
                if (!ScannerService.IsSupported)
                {
                    return false;
                }

                bool found = false;
                foreach (Scanner scanner in ScannerService.Default.GetScanners())
                {
                    found = true;

                    LISLogger.WriteInfoLog(new StringBuilder()
                        .AppendLine(string.Format(ResourceStrings.GetString2(215620) + scanner.ScannerType + ResourceStrings.GetString2(215633)))
                        .AppendLine(string.Format(ResourceStrings.GetString2(215636) + scanner.Model + ResourceStrings.GetString2(215633)))
                        .AppendLine(string.Format(ResourceStrings.GetString2(215651) + scanner.SerialNumber + ResourceStrings.GetString2(215633)))
                        .AppendLine(string.Format(string.Format(ResourceStrings.GetString2(215668), scanner.Id)))
                        .AppendLine(string.Format(ResourceStrings.GetString2(215685) + scanner.Firmware + ResourceStrings.GetString2(215633)))
                        .AppendLine(string.Format(ResourceStrings.GetString2(215706) + scanner.Guid + ResourceStrings.GetString2(215633)))
                        .ToString());
                }

                return found;
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex, null);
            }

            return false;
        }

        protected override async void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Input hooks are set before the scanner probe. The probe runs on
            // SingleThreadTaskScheduler.Instance, and its result sets ActiveFilter: Ascending when
            // a scanner is found, Descending otherwise.
            HookInputControls(this);

            bool scannerAvailable = await TaskFactoryExtensions
                .StartNew<bool>(Task<bool>.Factory,
                    IsScannerAvailable,
                    SingleThreadTaskScheduler.Instance);
            this._BatchGridView.ActiveFilter = scannerAvailable
                ? SortOrder2.Ascending
                : SortOrder2.Descending;
        }

        protected override void OnBarcodeScanned(BarCode b)
        {
            base.OnBarcodeScanned(b);

            // Empty or null scan data is ignored.
            if (String.IsNullOrEmpty(b.Data))
            {
                return;
            }

            // Each scan becomes a queued job that looks up rows by code on a pool thread. For each
            // row it switches to the UI thread, skips codes already in the grid, and otherwise
            // gives the row the next Index and passes it to RemoveRow.
            _scannerBatchCodeQueue.Enqueue(new BackgroundJob()
            {
                Action = new Action(() => Task.Run(() =>
                {
                    foreach (BatchExportDTO batchExportDTO in _orderBatchService.GetDataBatchByCode(b.Data).ToList())
                    {
                        InvokeOnUiThread3(() =>
                        {
                            IList<BatchExportDTO> currentRecords =
                                _batchGridView.GetRowList();

                            if (currentRecords.Any(a => a.Code == batchExportDTO.Code))
                            {
                                return;
                            }

                            batchExportDTO.Index = _batchGridView.GetVisibleRows().Count();
                            _batchGridView.RemoveRow(batchExportDTO);
                        });
                    }
                })),
            });

            // Starts one drain per scan. Because UserMethod loops until the queue is empty, a
            // later drain may find nothing left if an earlier one already took the jobs.
            Task task = Task.Run(UserMethod);
        }

        /// <summary>
        /// Shows the splash, runs queued jobs until the queue is empty, then closes it. TryDequeue
        /// handles another drain taking the item between Any and dequeue. Invoking a job only
        /// starts its lookup task, so the drain ends without waiting for the lookups to finish.
        /// </summary>
        private void UserMethod()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(217023), false, false, ParentFormState.Locked);
            while (_scannerBatchCodeQueue.Any())
            {
                if (_scannerBatchCodeQueue.TryDequeue(out BackgroundJob m))
                {
                    m.Action?.Invoke();
                }
            }

            SplashHelper.CloseSplash(true);
        }

        protected override void OnPnPEvent(PnPEventType pnPEventScanned, string pnPEventScannedResultInfo)
        {
            base.OnPnPEvent(pnPEventScanned, pnPEventScannedResultInfo);

            // Detach events change nothing. Other events set ActiveFilter on the UI thread:
            // Ascending on attach, Descending for any other type.
            if (pnPEventScanned == PnPEventType.Detached)
            {
                return;
            }

            InvokeOnUiThread3(() =>
                this._BatchGridView.ActiveFilter = pnPEventScanned == PnPEventType.Attached
                    ? SortOrder2.Ascending
                    : SortOrder2.Descending);
        }

        /// <summary>
        /// Declares the grid over an empty Order query projected by DAOOrder.ProjectionBatchExport,
        /// so it starts with no rows and is filled by the binds in this class. Id and Index are
        /// hidden, and Index carries the ascending sort that keeps insertion order. The two bar
        /// items reuse the name constants, and WithBuildAction hooks up ReloadAfterEdit.
        /// </summary>
        private void ConfigureGrid(EntityGrid<Order, BatchExportDTO> grid)
        {
            grid.BindRows(new List<Order>().AsQueryable(), DAOOrder.ProjectionBatchExport(), GridDataSourceType.DataTable)
                .WithFooter()
                .ConfigureColumn(c => c.Id,
                    col => col.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization(),
                    null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn(c => c.Code,
                    col => col.WithCaption(ResourceStrings.GetString2(6981)).FitToBestWidth(),
                    null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn(c => c.ClientName,
                    col => col.WithCaption(ResourceStrings.GetString2(147337)),
                    null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn(c => c.Unit,
                    col => col.FitToBestWidth(),
                    null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn(c => c.LastName,
                    col => col.WithCaption(ResourceStrings.GetString2(151852)),
                    null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn(c => c.FirstName,
                    col => col.WithCaption(ResourceStrings.GetString2(151808)),
                    null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn(c => c.BirthDate,
                    col => col.WithCaption(ResourceStrings.GetString2(306786)).WithDisplayFormat(ResourceStrings.GetString2(392919)),
                    null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn(c => c.PatientCode,
                    col => col.WithCaption(ResourceStrings.GetString2(151094)).FitToBestWidth(),
                    null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn(c => c.Date,
                    col => col.WithDisplayFormat(ResourceStrings.GetString2(392919)),
                    null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn(c => c.TestNames,
                    col => col.WithCaption(ResourceStrings.GetString2(18281)),
                    null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn(c => c.Status,
                    col => col.FitToBestWidth(),
                    null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn(c => c.FileName,
                    col => col.WithCaption(ResourceStrings.GetString2(397342)),
                    null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn(c => c.Index,
                    col => col.WithCaption(ResourceStrings.GetString2(145603)).WithVisible(false).WithSortOrder(ColumnSortOrder.Ascending),
                    null, null, null, false, Priority2.None, null, false)
                .AddBarItemTree(new LISBarItem()
                {
                    Name = DeleteButtonName,
                    Caption = ResourceStrings.GetString2(159622),
                    Image = LIS.Properties.Resources.Minus,
                    ClickEvent = barButtonItemDelete_ItemClick
                })
                .AddBarItemTree(new LISBarItem()
                {
                    Name = EditOrderButtonName,
                    Caption = ResourceStrings.GetString2(217171),
                    Image = LIS.Properties.Resources.edit_oclimg16,
                    ClickEvent = barButtonItemEditOrder_ItemClick
                })
                .AddSummary<int>(default(GridMode), t => t.Index, null)
                .WithBuildAction(ReloadAfterEdit);
        }

        /// <summary>
        /// Designer layout: a top-docked panel holding the search and export buttons above a
        /// fill-docked panel with the grid. The export button starts disabled until OnChangeRow
        /// sees a selection, and each BeginInit/SuspendLayout is matched by EndInit/ResumeLayout at
        /// the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.topPanel = new PanelControl();
            this.btnExportCsv = new SimpleButton();
            this.btnSearch = new SimpleButton();
            this.gridPanel = new PanelControl();
            this._BatchGridView = new BillingSummaryPanel();
            ((ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(1113, 4);
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.btnExportCsv);
            this.topPanel.Controls.Add(this.btnSearch);
            this.topPanel.Dock = DockStyle.Top;
            this.topPanel.Location = new Point(0, 4);
            this.topPanel.Name = ResourceStrings.GetString2(105724);
            this.topPanel.Size = new Size(1113, 41);
            this.topPanel.TabIndex = 1;
            // 
            // btnExportCsv
            // 
            this.btnExportCsv.Enabled = false;
            this.btnExportCsv.ImageOptions.Image = LIS.Properties.Resources.Export;
            this.btnExportCsv.Location = new Point(1019, 8);
            this.btnExportCsv.Name = ResourceStrings.GetString2(183171);
            this.btnExportCsv.Size = new Size(94, 23);
            this.btnExportCsv.TabIndex = 1;
            this.btnExportCsv.Text = ResourceStrings.GetString2(37153);
            this.btnExportCsv.Click += new EventHandler(this.FormSearch_Close_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.ImageOptions.Image = LIS.Properties.Resources.search_oclimg16;
            this.btnSearch.Location = new Point(919, 8);
            this.btnSearch.Name = ResourceStrings.GetString2(169358);
            this.btnSearch.Size = new Size(94, 23);
            this.btnSearch.TabIndex = 0;
            this.btnSearch.Text = ResourceStrings.GetString2(61887);
            this.btnSearch.Click += new EventHandler(this.FormFilterSearch_Click);
            // 
            // gridPanel
            // 
            this.gridPanel.BorderStyle = BorderStyles.NoBorder;
            this.gridPanel.Controls.Add(this._BatchGridView);
            this.gridPanel.Dock = DockStyle.Fill;
            this.gridPanel.Location = new Point(0, 45);
            this.gridPanel.Name = ResourceStrings.GetString2(169448);
            this.gridPanel.Size = new Size(1113, 365);
            this.gridPanel.TabIndex = 2;
            // 
            // _BatchGridView
            // 
            this._BatchGridView.BeforeColumnHeaderMouseClick = null;
            this._BatchGridView.BeforeResetOrderMouseClick = null;
            this._BatchGridView.PrimaryTextBox = null;
            this._BatchGridView.SecondaryTextBox = null;
            this._BatchGridView.DefaultSortingDirection = default(MIVITIX.Core.Domain.Data.SortingDirection);
            this._BatchGridView.Dock = DockStyle.Fill;
            this._BatchGridView.ContentEnabled = true;
            this._BatchGridView.SelectedRowId = null;
            this._BatchGridView.StatusFilter = (EntityStatus)1;
            this._BatchGridView.GridStatus = null;
            this._BatchGridView.AllowSelection = false;
            this._BatchGridView.IsActive = false;
            this._BatchGridView.Location = new Point(0, 0);
            this._BatchGridView.MultiSelect = false;
            this._BatchGridView.Name = ResourceStrings.GetString2(217082);
            this._BatchGridView.OtherReportParams = null;
            this._BatchGridView.ReportFormat = default(ReportFormat);
            this._BatchGridView.ReportType = default(ReportTypeEnum);
            this._BatchGridView.ActiveFilter = SortOrder2.None;
            this._BatchGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this._BatchGridView.ShowRowIndicator = false;
            this._BatchGridView.Size = new Size(1113, 365);
            this._BatchGridView.TabIndex = 0;
            this._BatchGridView.DetailItemVisible = true;
            this._BatchGridView.HeaderVisible = true;
            // 
            // BatchExportForm
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1113, 410);
            this.Controls.Add(this.gridPanel);
            this.Controls.Add(this.topPanel);
            this.Name = ResourceStrings.GetString2(217099);
            this.Text = ResourceStrings.GetString2(217136);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.gridPanel, 0);
            ((ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
