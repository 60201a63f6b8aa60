/*
 * Shows one patient's requisition history in a grid, filtered by the status radio group, with
 * toolbar actions to edit, load, create, re-date, print and set the collector of requisitions.
 * SetPatient stores the patient and optional requisition id, then calls LoadDataAsync, which
 * queries the order service off the UI thread and binds rows sorted by collection date. It then
 * runs RdgStatus_SelectedIndexChanged to rebuild the status filters, and LoadData applies them and
 * refreshes button visibility. Each toolbar action that may change data clears the grid and
 * reloads through LoadDataAsync with the stored _patientId, under a "Loading..." splash.
 */
using App.Billing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.History;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LIS.Express.Controls.Order.TabPatientHistory
{
    /// <summary>
    /// A tab control; callers should check IsInit and call SetPatient before the grid holds any
    /// rows.
    /// </summary>
    public class ExpressTabRequisitionHistory : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Typed presenter built by InitGrid from SetColumn; later code reads rows, ids and
        /// selection through it and changes filters and bar item visibility.
        /// </summary>
        private IGridPresenter<RequisitionHistoryDTO> _view;

        #region member variable

        /// <summary>
        /// Predicates rebuilt on every status change; an empty list (the "All" choice) means no
        /// status filter is added.
        /// </summary>
        private List<Func<RequisitionHistoryDTO, bool>> _filterFuncs = new List<Func<RequisitionHistoryDTO, bool>>();
        private bool _isInit = false;
        /// <summary>
        /// -1 means no patient; UpdateButtonState hides New Requisition unless this is above zero,
        /// and btnNewRequisition_ItemClick returns at once on -1.
        /// </summary>
        private int _patientId = -1;
        /// <summary>
        /// When set, the Edit button is hidden if the first grid row has this id.
        /// </summary>
        private int? _requisitionId = null;

        /// <summary>
        /// Names of bar items added in SetColumn; UpdateButtonState toggles items by these same
        /// strings, so a name changed in one place must change in the other.
        /// </summary>
        private const string _barButtomEdit = "barButtomEdit";
        private const string _btnNewRequisition = "btnNewRequisition";
        private const string _btnRequisitionData = "btnRequisitionData";

        private const string _barMoreOptions = "barMoreOptions";

        private const string _barCollectionDate = "barCollectionDate";

        private const string _barCollectedBy = "barCollectedBy";

        /// <summary>
        /// Replaced on every LoadDataAsync call and cancelled in Dispose, so a query still running
        /// when the control is disposed does not bind rows afterwards.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        private IContainer components;
        private PopupMenu popupMenu;
        private BarButtonItem barButtonCollectionDate;
        private BarManager barManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem barButtonCollectedBy;
        private LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity expGridTestHistory;
        private RadioGroup rdgStatus;

        #endregion member variable

        #region constructor

        public ExpressTabRequisitionHistory()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it uses expGridTestHistory and rdgStatus
            // created there.
            InitGrid();
        }

        private void InitGrid()
        {
            // SetColumn is passed in as the callback that configures columns, data source and
            // toolbar for the new presenter.
            _view = expGridTestHistory.CreateGridBuilder<RequisitionHistoryDTO>(SetColumn);
            // New Requisition starts visible; UpdateButtonState hides it later if _patientId is
            // not above zero.
            _view.SetColumnsVisibility(true, new[] { _btnNewRequisition });
            expGridTestHistory.RowSelected += ExpGridTestHistory_OnRowSelected;
            // Set before the handler is attached, so choosing the default "Complete" here does not
            // run a filter pass on the still empty grid.
            rdgStatus.SelectedIndex = 0;
            rdgStatus.SelectedIndexChanged += RdgStatus_SelectedIndexChanged;
            // Print requests from the grid go to ExpGridTestHistory_OnPrintClick, which receives
            // the parameter dictionary.
            expGridTestHistory.OnPrintClick(ExpGridTestHistory_OnPrintClick);
        }

        /// <summary>
        /// Row indicator draw hook registered in SetColumn; negative handles are group or special
        /// rows and keep the default drawing.
        /// </summary>
        private void expGridTestHistory_RowIndicatorCustomDrawing(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (e.RowHandle < 0)
            {
                return;
            }
            var view = sender as GridView;
            if (view != null)
            {
                // The row is read in the callback that EnsureRowLoaded receives, not by a direct
                // lookup, and only RequisitionHistoryDTO rows are handled.
                view.EnsureRowLoaded(e.RowHandle, delegate (object row)
                {
                    var dto = row as RequisitionHistoryDTO;
                    if (dto == null)
                    {
                        return;
                    }

                    // Rows whose job status is NewRequisiton get indicator image 5; other rows
                    // keep the default image.
                    if (dto.RequisitionStatusJob == OrderRequisitionStatus.NewRequisiton)
                    {
                        e.Info.ImageIndex = 5;
                    }
                });
            }
        }

        /// <summary>
        /// Registered as the grid's data-changed handler; as async void it gives callers nothing to
        /// await, and the splash stays up until the reload finishes.
        /// </summary>
        private async void ReloadData()
        {
            SplashHelper.ShowSplashControl(this, true, true, "Loading...", null, false, false);
            expGridTestHistory.Clear();
            await LoadDataAsync(_patientId);
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Also called directly with null arguments from LoadDataAsync, which reapplies the current
        /// choice after new rows are bound.
        /// </summary>
        private void RdgStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            _filterFuncs.Clear();
            object value = rdgStatus.EditValue;
            // Item values are the ints 0, 1 and 2 given in InitializeComponent; 2 ("All") matches
            // no case and leaves the list empty.
            if (value is int)
            {
                switch ((int)value)
                {
                    case 0:
                        _filterFuncs.Add(dto => dto.Status == RequisitionStatus.Complete);
                        break;

                    case 1:
                        _filterFuncs.Add(dto => dto.Status == RequisitionStatus.New);
                        break;
                }
            }

            // Only reapplies filters to rows already bound; no query is run here.
            LoadData();
        }

        private void ExpGridTestHistory_OnRowSelected(object sender, RowselectedEventArgs e)
        {
            // Visibility depends on how many rows are selected, so it is recomputed on every
            // selection change.
            UpdateButtonState();
        }

        #endregion constructor

        #region public function

        /// <summary>
        /// Indicate that this tabPage has load data for the first time.
        /// </summary>
        public bool IsInit()
        {
            return _isInit;
        }

        /// <summary>
        /// Sets _isInit before loading, so IsInit already returns true while the query is still
        /// running.
        /// </summary>
        public async Task SetPatient(int patientId, int? requisitionId = null)
        {
            SplashHelper.ShowSplashControl(this, true, true, "Loading...", null, false, false);
            _isInit = true;
            _patientId = patientId;
            _requisitionId = requisitionId;
            await LoadDataAsync(_patientId);

            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Resets to the no-patient state; with _patientId back at -1, UpdateButtonState hides New
        /// Requisition and btnNewRequisition_ItemClick does nothing.
        /// </summary>
        public void ClearAll()
        {
            expGridTestHistory.Clear();
            // Passes a predicate that accepts any row with an Id above -1.
            _view.FilterRows(dto => dto.Id > -1);
            _isInit = false;
            _patientId = -1;
            UpdateButtonState();
        }

        #endregion public function

        #region private function

        /// <summary>
        /// Applies the current status predicates, turns off per-column filter status and clears the
        /// selection, so the button state is computed with nothing selected.
        /// </summary>
        private void LoadData()
        {
            _view.AddFilters(_filterFuncs.ToArray());
            expGridTestHistory.SetAllColumnFilterStatus(false);
            expGridTestHistory.UnSelectAllRow();

            UpdateButtonState();
        }

        /// <summary>
        /// The service is disposed when the using block ends, after the rows are bound and the
        /// filters reapplied.
        /// </summary>
        private async Task LoadDataAsync(int patientId)
        {
            List<RequisitionHistoryDTO> dataSource;
            using (OrderService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
            {
                _cancellationTokenSource = new CancellationTokenSource();
                dataSource = await Task.Run(() =>
                {
                    // Runs on a worker thread; rows are sorted by CollectionDate ascending before
                    // binding.
                    return service.GetRequisitionHistoryByPatient(patientId).OrderBy(dto => dto.CollectionDate).ToList();
                }, _cancellationTokenSource.Token);
                // Returns without binding when the token was cancelled, which Dispose does, while
                // the query ran.
                if (_cancellationTokenSource.IsCancellationRequested)
                {
                    return;
                }
                _view.BindRows(dataSource);
                // Reuses the status handler so the radio group's current choice filters the fresh
                // rows and LoadData updates the buttons.
                RdgStatus_SelectedIndexChanged(null, null);
            }
        }

        /// <summary>
        /// Example: one row selected, first row Id 42, _requisitionId 42 gives isCurrentRequisition
        /// true, so Edit is hidden, and Load Requisition shows only if that row is Complete.
        /// </summary>
        private void UpdateButtonState()
        {
            bool selectAnyRow = _view.GetSelectedCount() > 0;
            bool selectOneRow = _view.GetSelectedCount() == 1;
            // Both the current-requisition and Complete checks look at the first row returned by
            // GetRows.
            RequisitionHistoryDTO firstOrDefault = _view.GetRows().FirstOrDefault();
            bool isCurrentRequisition = firstOrDefault != null && _requisitionId != null && firstOrDefault.Id == _requisitionId.Value;

            _view.SetColumnsVisibility(selectOneRow && !isCurrentRequisition, new[] { _barButtomEdit });
            _view.SetColumnsVisibility(firstOrDefault != null && selectOneRow && firstOrDefault.Status == RequisitionStatus.Complete, new[] { _btnRequisitionData });
            // Collected By and Collection Date act on several ids, so any selection above zero
            // shows them.
            _view.SetColumnsVisibility(selectAnyRow, new[] { _barCollectedBy, _barCollectionDate });
            _view.SetColumnsVisibility((_patientId > 0), new[] { _btnNewRequisition });
        }

        #endregion private function

        #region event for toolbar item

        /// <summary>
        /// Opens the first row returned by GetRows in the requisition form, then reloads the
        /// history once the awaited open returns.
        /// </summary>
        private async void barButtomEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            RequisitionHistoryDTO firstOrDefault = _view.GetRows().FirstOrDefault();
            if (firstOrDefault == null)
            {
                return;
            }
            SplashHelper.ShowSplashControl(this, true, true, "Loading...", null, false, false);
            using (ExpressOrderRequisitionForm form = new ExpressOrderRequisitionForm())
            {
                // Splash is closed before the awaited open, so it does not cover the requisition
                // form.
                SplashHelper.CloseSplash(true);
                await form.OpenRequisitionAsync(firstOrDefault.Id, true, ParentForm);
                SplashHelper.ShowSplashControl(this, true, true, "Loading...", null, false, false);
                expGridTestHistory.Clear();
                await LoadDataAsync(_patientId);
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Same flow as Edit, but opens the row with OrderRequisitionForm2; the reload runs after
        /// the form is disposed.
        /// </summary>
        private async void btnRequisitionData_ItemClick(object sender, ItemClickEventArgs e)
        {
            RequisitionHistoryDTO firstOrDefault = _view.GetRows().FirstOrDefault();
            if (firstOrDefault == null)
            {
                return;
            }
            SplashHelper.ShowSplashControl(this, true, true, "Loading...", null, false, false);
            using (OrderRequisitionForm2 form = new OrderRequisitionForm2())
            {
                SplashHelper.CloseSplash(true);
                await form.OpenOrderForm(firstOrDefault.Id, ParentForm);
            }
            SplashHelper.ShowSplashControl(this, true, true, "Loading...", null, false, false);
            expGridTestHistory.Clear();
            await LoadDataAsync(_patientId);
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Starts a new requisition for the stored patient and reloads so it appears in the grid.
        /// </summary>
        private async void btnNewRequisition_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_patientId == -1)
            {
                return;
            }
            SplashHelper.ShowSplashControl(this, true, true, "Loading...", null, false, false);
            using (ExpressOrderRequisitionForm form = new ExpressOrderRequisitionForm())
            {
                SplashHelper.CloseSplash(true);
                await form.ShowRequisitionAsync(_patientId, ParentForm);
            }
            SplashHelper.ShowSplashControl(this, true, true, "Loading...", null, false, false);
            expGridTestHistory.Clear();
            await LoadDataAsync(_patientId);
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Passes every id from GetRowIds to CollectedByDialog and reloads only when the dialog
        /// reports Updated.
        /// </summary>
        private async void barCollectedBy_ItemClick(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashControl(this, true, true, "Loading...", null, false, false);
            CollectedByDialog dialog = new CollectedByDialog(_view.GetRowIds().ToArray(), true);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(dialog, this);
            if (!dialog.Updated)
            {
                return;
            }
            SplashHelper.ShowSplashControl(this, true, true, "Loading...", null, false, false);
            expGridTestHistory.Clear();
            await LoadDataAsync(_patientId);
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Reloads only when the collection date dialog returns OK; any other result leaves the
        /// grid as it is.
        /// </summary>
        private async void barCollectionDate_ItemClick(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashControl(this, true, true, "Loading...", null, false, false);
            CollectionDateForm form = new CollectionDateForm(_view.GetRowIds().ToArray());
            SplashHelper.CloseSplash(true);
            if (WinFormsHelpers.ShowDialogTracked(form, ParentForm) != DialogResult.OK)
            {
                return;
            }
            SplashHelper.ShowSplashControl(this, true, true, "Loading...", null, false, false);
            expGridTestHistory.Clear();
            await LoadDataAsync(_patientId);
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// The splash is closed on both paths: at once when there are no ids, or just before the
        /// preview dialog opens.
        /// </summary>
        private void ExpGridTestHistory_OnPrintClick(Dictionary<string, object> parameters)
        {
            SplashHelper.ShowSplashControl(this, true, true, "Loading...", null, false, false);
            List<int> selectedIds = _view.GetRowIds().ToList();
            if (!selectedIds.Any())
            {
                SplashHelper.CloseSplash(true);
                return;
            }
            using (RequisitionService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>())
            {
                // The id filter stays in the query, so only those requisitions reach the report.
                IQueryable<Requisition> queryable = service.GetAllEntities().Where(x => selectedIds.Contains(x.Id));

                // The preview window is disposed when its dialog closes, and the service only
                // after that.
                using (var reportPreviewWindow = ReportFactory.Instance.CreateReport(queryable, ReportTypeEnum.RequisitionHistory, ReportFormat.Preview, null, null, null))
                {
                    reportPreviewWindow.BringToFront();
                    SplashHelper.CloseSplash(true);
                    DialogResult result = WinFormsHelpers.ShowDialogTracked(reportPreviewWindow, ParentForm);
                }
            }
        }

        #endregion event for toolbar item

        #region boundle gridview helper

        /// <summary>
        /// Configures the grid: a typed list source, hidden key columns, visible display columns,
        /// the row indicator hook, the data-changed reload, and the toolbar items whose names
        /// UpdateButtonState uses.
        /// </summary>
        private void SetColumn(IGridView<RequisitionHistoryDTO> view)
        {
            view.SetDataSourceWithType(GridDataSourceType.List, new List<RequisitionHistoryDTO>())
                .ConfigureGrid(columns => columns
                    .AddTextColumn(dto => dto.Id, _ => _.WithCaption("Id").WithVisible(false).HideFromCustomization(), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.Tests, _ => _.WithCaption("DisplayTests").WithVisible(false).HideFromCustomization(), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.RequisitionStatusJob, _ => _.WithCaption("RequisitionStatusJob").WithVisible(false).HideFromCustomization(), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.Physicians, _ => _.WithCaption("DisplayPhysicians").WithVisible(false).HideFromCustomization(), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.Code, _ => _.WithCaption("Code"), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.Priority, _ => _.WithCaption("Priority"), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.CollectionDate, _ => _.WithCaption("CollectionDate").WithDisplayFormat("g"), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.Client, _ => _.WithCaption("Client").WithVisible(false), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.DisplayTests, _ => _.WithCaption("DisplayTests"), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.DisplayPhysicians, _ => _.WithCaption("DisplayPhysicians"), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.Status, _ => _.WithCaption("Status"), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(dto => dto.RelatedEntryCode, _ => _.WithCaption("RelatedEntryCode").WithVisible(false), null, null, null, null, false, Priority2.None, null, false))
                .SetShowGroupPanel(true)
                .SetAutoFilter(false)
                .SetRowIndicatorDraw(expGridTestHistory_RowIndicatorCustomDrawing)
                .OnDataChanged(ReloadData)
                .AddBarItem(new LISBarItem
                {
                    Name = _barButtomEdit,
                    Caption = "Edit",
                    Image = Resources.edit_oclimg16,
                    ClickEvent = barButtomEdit_ItemClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = _btnRequisitionData,
                    Caption = "Load Requisition",
                    Image = Resources.loadRequisition_img18x17,
                    ClickEvent = btnRequisitionData_ItemClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = _btnNewRequisition,
                    Caption = "New Requisition",
                    Image = Resources.NewRequisition1,
                    ClickEvent = btnNewRequisition_ItemClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = _barMoreOptions,
                    Caption = "More Options",
                    Children = new List<LISBarItem>
                    {
                        new LISBarItem {
                            // These two items sit under More Options; UpdateButtonState shows or
                            // hides them together when any row is selected.
                            Name = _barCollectionDate,
                            Caption = "CollectionDate",
                            Image = Resources.Result_History_16,
                            ClickEvent = barCollectionDate_ItemClick
                        },
                        new LISBarItem {
                            Name = _barCollectedBy,
                            Caption = "New Result",
                            Image = Resources.Result_entry_16,
                            ClickEvent = barCollectedBy_ItemClick
                        }
                    }
                });
        }

        #endregion boundle gridview helper

        #region Component Designer generated code

        /// <summary>
        /// Cancels any running load before disposing its source; the filter list and _view are
        /// released whatever the value of disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource?.Dispose();
            if (disposing)
            {
                components?.Dispose();
            }
            _filterFuncs?.Clear();
            _filterFuncs = null;
            _view.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the popup menu buttons are wired to the same collection date and
        /// collected-by handlers as the grid toolbar, and rdgStatus gets the values 0, 1 and 2 used
        /// by the status filter.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonCollectionDate = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonCollectedBy = new DevExpress.XtraBars.BarButtonItem();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.expGridTestHistory = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.rdgStatus = new DevExpress.XtraEditors.RadioGroup();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdgStatus.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // popupMenu
            // 
            this.popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.barButtonCollectionDate),
                new DevExpress.XtraBars.LinkPersistInfo(this.barButtonCollectedBy)});
            this.popupMenu.Manager = this.barManager;
            this.popupMenu.Name = "popupMenu";
            // 
            // barButtonCollectionDate
            // 
            this.barButtonCollectionDate.Caption = "CollectionDate";
            this.barButtonCollectionDate.Id = 0;
            this.barButtonCollectionDate.Name = "barButtonCollectionDate";
            this.barButtonCollectionDate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCollectionDate_ItemClick);
            // 
            // barButtonCollectedBy
            // 
            this.barButtonCollectedBy.Caption = "New Result";
            this.barButtonCollectedBy.ImageOptions.Image = global::LIS.Properties.Resources.Result_entry_16;
            this.barButtonCollectedBy.Id = 1;
            this.barButtonCollectedBy.Name = "barButtonCollectedBy";
            this.barButtonCollectedBy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCollectedBy_ItemClick);
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
                this.barButtonCollectionDate,
                this.barButtonCollectedBy});
            this.barManager.MaxItemId = 2;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(852, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 392);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(852, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 392);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(852, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 392);
            // 
            // expGridTestHistory
            // 
            this.expGridTestHistory.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.None;
            this.expGridTestHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.expGridTestHistory.Editable = false;
            this.expGridTestHistory.Location = new System.Drawing.Point(0, 0);
            this.expGridTestHistory.Name = "expGridTestHistory";
            this.expGridTestHistory.ReadOnly = true;
            this.expGridTestHistory.ShowRadioButtonFilters = false;
            this.expGridTestHistory.Size = new System.Drawing.Size(852, 392);
            this.expGridTestHistory.TabIndex = 7;
            // 
            // rdgStatus
            // 
            this.rdgStatus.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.rdgStatus.Location = new System.Drawing.Point(670, 4);
            this.rdgStatus.MenuManager = this.barManager;
            this.rdgStatus.Name = "rdgStatus";
            this.rdgStatus.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rdgStatus.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Complete"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "New"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "All")});
            this.rdgStatus.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Flow;
            this.rdgStatus.Size = new System.Drawing.Size(179, 25);
            this.rdgStatus.TabIndex = 12;
            // 
            // ExpressTabRequisitionHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rdgStatus);
            this.Controls.Add(this.expGridTestHistory);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ExpressTabRequisitionHistory";
            this.Size = new System.Drawing.Size(852, 392);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdgStatus.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Component Designer generated code
    }
}
