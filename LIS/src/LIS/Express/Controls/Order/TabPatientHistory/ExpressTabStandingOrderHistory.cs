/*
 * Shows a patient's standing-order history in a read-only grid, with a status radio filter and
 * toolbar buttons to edit, create and print standing orders. SetPatient records the patient and
 * calls LoadDatasource, which fetches the orders off the UI thread, binds them, and then
 * re-applies the current radio filter. The radio handler rebuilds the shared filters list and
 * pushes it to the grid through LoadSearchFilterSub. The edit and create buttons open a modal
 * patient form and reload the grid after it closes, while the print action builds a report from
 * the ids of the grid's rows.
 */
#region USING DIRECTIVES

using App.Billing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Core.GridEntity2;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.History;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

#endregion USING DIRECTIVES

namespace LIS.Express.Controls.Order.TabPatientHistory
{
    public class ExpressTabStandingOrderHistory : DevExpress.XtraEditors.XtraUserControl
    {
        #region PRIVATE MEMBERS

        /// <summary>
        /// Set by SetPatient and cleared by ClearAll, so IsInit shows whether a patient has been
        /// loaded since the last clear.
        /// </summary>
        private bool _init = false;
        private IGridPresenter<StandingOrderHistoryDTO> _expressGrid;
        /// <summary>
        /// A new source is created for each load. Dispose cancels the latest one, so a load still
        /// running stops before it touches the grid.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// -1 means no patient has been set, and both click handlers return early while it holds
        /// that value.
        /// </summary>
        private int _patientId = -1;
        /// <summary>
        /// Row predicates for the selected status. They are rebuilt on every radio change and are
        /// empty for the All option.
        /// </summary>
        private List<Func<StandingOrderHistoryDTO, bool>> filters = new List<Func<StandingOrderHistoryDTO, bool>>();

        #region LIS ELEMENT NAME

        /// <summary>
        /// These names are used both to register the bar items in InitialStandingOrderGrid and to
        /// toggle their visibility through SetColumnsVisibility.
        /// </summary>
        private const string _BAR_BUTTON_NAME = "barButtomEdit";
        private const string _BAR_BUTTON_NEW_STANDING_ORDER = "btnNewStandingOrder";

        #endregion LIS ELEMENT NAME

        #region DESIGNER MEMBERS

        private IContainer components;
        private PopupMenu popupMenu;
        private BarButtonItem barButtonItemHistory;
        private BarManager barManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private ExpressGridEditEntity expressGridEditEntity;
        private RadioGroup radioGroup_StatusFilter;

        #endregion DESIGNER MEMBERS

        #endregion PRIVATE MEMBERS

        public ExpressTabStandingOrderHistory()
        {
            // The designer controls must exist before LoadExpressGrid, which reads
            // expressGridEditEntity and radioGroup_StatusFilter.
            InitializeComponent();

            LoadExpressGrid();
        }

        private void LoadExpressGrid()
        {
            _expressGrid = expressGridEditEntity.CreateGridBuilder<StandingOrderHistoryDTO>(this.InitialStandingOrderGrid);
            // The create button is always visible. The edit button's visibility follows the
            // selection count in ExpressGrid_RowSelected.
            _expressGrid.SetColumnsVisibility(true, new string[] { _BAR_BUTTON_NEW_STANDING_ORDER });
            expressGridEditEntity.RowSelected += _expressGrid_OnSelectedItemsChanged;
            // The default index is set before the handler is attached, so no filter runs against
            // the still-empty grid. LoadDatasource applies the filter after the first bind.
            radioGroup_StatusFilter.SelectedIndex = 0;
            radioGroup_StatusFilter.SelectedIndexChanged += reGroup_StatusFilter_SelectedIndexChanged;
            expressGridEditEntity.OnPrintClick(ShowStandingOrders);
        }

        private void _expressGrid_OnSelectedItemsChanged(object sender, LIS.Express.Core.ExpressGridEditEntity.RowselectedEventArgs e)
        {
            ExpressGrid_RowSelected();
        }

        private void reGroup_StatusFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            filters.Clear();

            // The radio items use the same LIS_Text string as value and caption, so EditValue can
            // be compared directly with those texts.
            string selectedStatus = radioGroup_StatusFilter.EditValue.ToString();

            if (selectedStatus == LIS_Text.Active)
            {
                // With "Active" selected, only rows whose Status is Active remain. "All" matches
                // no branch, so the list stays empty and every row is shown.
                filters.Add(x => x.Status == StandingOrderStatus.Active);
            }
            else if (selectedStatus == LIS_Text.Discontinued)
            {
                // The Discontinued option maps to the Cancelled status value, not to a status of
                // the same name.
                filters.Add(x => x.Status == StandingOrderStatus.Cancelled);
            }
            else if (selectedStatus == LIS_Text.Expired)
            {
                filters.Add(x => x.Status == StandingOrderStatus.Expired);
            }

            LoadSearchFilterSub();
        }

        public bool IsInit()
        {
            return _init;
        }

        public async Task SetPatient(int patientId)
        {
            SplashHelper.ShowSplashControl(this, true, true, "Loading...", null, false, false);
            // The flag is set before awaiting the load, so IsInit already returns true while the
            // data is still loading.
            _init = true;
            _patientId = patientId;
            await LoadDatasource(patientId);
            SplashHelper.CloseSplash(true);
        }

        public async Task LoadDatasource(int patientId)
        {
            // The service is created per call and disposed when the load finishes or returns
            // early.
            using (OrderService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
            {
                _cancellationTokenSource = new CancellationTokenSource();

                // Run the service method in a background thread using Task.Run
                var standingOrderList = await Task.Run(() => service.GetStandingOrderHistoryByPatient(patientId).OrderByDescending(x => x.Id).ToList(), _cancellationTokenSource.Token);

                // Check if the operation was cancelled before updating the UI
                if (_cancellationTokenSource.IsCancellationRequested)
                {
                    // A cancelled load leaves the grid as it was and does not re-apply the filter.
                    return;
                }
                _expressGrid.BindRows(standingOrderList);

                // The handler ignores its arguments, so passing nulls just re-applies the current
                // radio choice to the newly bound rows.
                reGroup_StatusFilter_SelectedIndexChanged(null, null);
            }
        }

        private void ExpressGrid_RowSelected()
        {
            // The edit button is shown only when exactly one row is selected. Zero or several
            // selected rows hide it.
            _expressGrid.SetColumnsVisibility(_expressGrid.GetSelectedCount() == 1, new string[] { _BAR_BUTTON_NAME });
        }

        private void InitialStandingOrderGrid(IGridView<StandingOrderHistoryDTO> gridView)
        {
            gridView.SetDataSourceWithType(GridDataSourceType.List, new List<StandingOrderHistoryDTO>())
                .ConfigureGrid(columns => columns
                    .AddTextColumn(x => x.Id, column => column.WithCaption(LIS_Text.ID).WithVisible(false).HideFromCustomization(), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.TestId, column => column.WithCaption(LIS_Text.ID).WithVisible(false).HideFromCustomization(), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.SeriesInfo, column => column.WithCaption(LIS_Text.Series).WithVisible(false).HideFromCustomization(), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.TestName, column => column.WithCaption(LIS_Text.OrderedTest), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.StartDate, column => column.WithCaption(LIS_Text.Start).WithDisplayFormat("MM/dd/yyyy"), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.Description, column => column.WithCaption(LIS_Text.Description).WithDisplayFormat("MM/dd/yyyy"), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.EndDate, column => column.WithCaption(LIS_Text.End).WithDisplayFormat("MM/dd/yyyy"), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.PhysicianLastName, column => column.WithCaption(LIS_Text.PhysicianLastName), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.PhysicianFirstName, column => column.WithCaption(LIS_Text.PhysicianFirstName), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.Status, column => column.WithCaption(LIS_Text.Status), null, null, null, null, false, Priority2.None, null, false))
                .SetShowGroupPanel(true)
                .SetAutoFilter(false)
                .AddBarItem(new LISBarItem
                {
                    Name = _BAR_BUTTON_NAME,
                    Caption = LIS_Text.EditStandingOrder,
                    Image = LIS.Properties.Resources.edit_oclimg16,
                    ClickEvent = EditStanding_ItemClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = _BAR_BUTTON_NEW_STANDING_ORDER,
                    Caption = LIS_Text.CreateNewStandingOrder,
                    Image = LIS.Properties.Resources.NewStandingOrder,
                    ClickEvent = CreateNewStandingOrder_ItemClick
                });
        }

        public void ClearAll()
        {
            expressGridEditEntity.Clear();
            // Resets the row filter to one based on Id being zero or greater.
            _expressGrid.FilterRows(x => x.Id >= 0);

            // IsInit now returns false until SetPatient is called again.
            _init = false;
        }

        private void LoadSearchFilterSub()
        {
            // Passes a snapshot array, so later changes to the filters list do not alter the
            // predicates already handed to the grid.
            _expressGrid.AddFilters(filters.ToArray());
            expressGridEditEntity.SaveLayout(true);

            // The selection is cleared after filtering, so the edit button's visibility has to be
            // re-evaluated from the next selection change.
            expressGridEditEntity.UnSelectAllRow();
        }

        private async void EditStanding_ItemClick(object sender, EventArgs e)
        {
            // Returns without opening a dialog when the grid has no rows or no patient has been
            // set.
            if (_expressGrid.GetRows().FirstOrDefault() == null || this._patientId == -1)
            {
                return;
            }

            SplashHelper.ShowSplashControl(this, true, true, "Loading...", null, false, false);

            // The form is built for the current patient, not for the selected row. The splash
            // stays up until creation finishes and closes just before the modal dialog opens.
            using (SelectPatientForm dialogEdit = await SelectPatientForm.CreateForPatientAsync(this._patientId))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(dialogEdit, this.ParentForm);
                SplashHelper.ShowSplashControl(this, true, true, "Loading...", null, false, false);
                expressGridEditEntity.Clear();

                // The data is reloaded after the dialog closes, so changes made in the form show
                // up in the grid, and the current status filter is re-applied.
                await LoadDatasource(this._patientId);
                SplashHelper.CloseSplash(true);
            }
        }

        private async void CreateNewStandingOrder_ItemClick(object sender, EventArgs e)
        {
            if (this._patientId == -1)
            {
                return;
            }

            SplashHelper.ShowSplashControl(this, true, true, "Loading...", null, false, false);

            // Unlike the edit path, this one needs no existing rows. The form is disposed before
            // the reload starts.
            using (SelectPatientForm expressStandingOrder = await SelectPatientForm.CreateForPatientAsync(this._patientId))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(expressStandingOrder, this.ParentForm);
            }

            SplashHelper.ShowSplashControl(this, true, true, "Loading...", null, false, false);
            expressGridEditEntity.Clear();

            await LoadDatasource(this._patientId);
            SplashHelper.CloseSplash(true);
        }

        private void ShowStandingOrders(Dictionary<string, object> parameters)
        {
            SplashHelper.ShowSplashControl(this, true, true, "Loading...", null, false, false);

            // The report covers the ids the grid returns here. An empty list closes the splash and
            // returns, so it is not left open.
            List<int> lstId = _expressGrid.GetRowIds().ToList();

            if (!lstId.Any())
            {
                SplashHelper.CloseSplash(true);
                return;
            }

            using (StandingOrderService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<StandingOrderService>())
            {
                // This is an unevaluated query. Showing the report inside the service's using
                // block keeps the service alive for as long as the report may read from it.
                IQueryable<StandingOrder> standingOrders = service.GetAllEntities().Where(x => lstId.Contains(x.Id));

                using (ScannerForm report = ReportFactory.Instance.CreateReport<StandingOrder>(standingOrders, ReportTypeEnum.StandingOrders, ReportFormat.Default, null, null, null))
                {
                    report.BringToFront();
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(report, this.ParentForm);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Cancelling first makes an awaiting LoadDatasource return at its cancellation check
            // instead of binding rows after disposal.
            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource?.Dispose();
            if (disposing)
            {
                components?.Dispose();
            }
            filters.Clear();
            filters = null;
            // The grid presenter is disposed whether disposing is true or false.
            _expressGrid.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The radio items are created in the order Active, Discontinued, Expired, All, which makes
        /// index 0, set in LoadExpressGrid, the Active filter.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.popupMenu = new PopupMenu(this.components);
            this.barButtonItemHistory = new BarButtonItem();
            this.barManager = new BarManager(this.components);
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.expressGridEditEntity = new ExpressGridEditEntity();
            this.radioGroup_StatusFilter = new RadioGroup();
            ((ISupportInitialize)(this.popupMenu)).BeginInit();
            ((ISupportInitialize)(this.barManager)).BeginInit();
            ((ISupportInitialize)(this.radioGroup_StatusFilter.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // popupMenu
            // 
            this.popupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.barButtonItemHistory)});
            this.popupMenu.Manager = this.barManager;
            this.popupMenu.Name = "popupMenu";
            // 
            // barButtonItemHistory
            // 
            this.barButtonItemHistory.Caption = "Result History";
            this.barButtonItemHistory.ImageOptions.Image = LIS.Properties.Resources.Result_History_16;
            this.barButtonItemHistory.Id = 0;
            this.barButtonItemHistory.Name = "barButtonItemHistory";
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new BarItem[] {
            this.barButtonItemHistory});
            this.barManager.MaxItemId = 1;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new Size(852, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 392);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new Size(852, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new Size(0, 392);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(852, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new Size(0, 392);
            // 
            // expressGridEditEntity
            // 
            this.expressGridEditEntity.CurrentReportType = ReportTypeEnum.None;
            this.expressGridEditEntity.Dock = DockStyle.Fill;
            this.expressGridEditEntity.Editable = false;
            this.expressGridEditEntity.Location = new Point(0, 0);
            this.expressGridEditEntity.Name = "expressGridEditEntity";
            this.expressGridEditEntity.ReadOnly = true;
            this.expressGridEditEntity.ShowRadioButtonFilters = false;
            this.expressGridEditEntity.Size = new Size(852, 392);
            this.expressGridEditEntity.TabIndex = 7;
            // 
            // radioGroup_StatusFilter
            // 
            this.radioGroup_StatusFilter.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.radioGroup_StatusFilter.Location = new Point(609, 3);
            this.radioGroup_StatusFilter.MenuManager = this.barManager;
            this.radioGroup_StatusFilter.Name = "radioGroup_StatusFilter";
            this.radioGroup_StatusFilter.Properties.BorderStyle = BorderStyles.NoBorder;
            this.radioGroup_StatusFilter.Properties.Items.AddRange(new RadioGroupItem[] {
            new RadioGroupItem(LIS_Text.Active, LIS_Text.Active),
            new RadioGroupItem(LIS_Text.Discontinued, LIS_Text.Discontinued),
            new RadioGroupItem(LIS_Text.Expired, LIS_Text.Expired),
            new RadioGroupItem(LIS_Text.All, LIS_Text.All)});
            this.radioGroup_StatusFilter.Properties.ItemsLayout = RadioGroupItemsLayout.Flow;
            this.radioGroup_StatusFilter.Size = new Size(240, 28);
            this.radioGroup_StatusFilter.TabIndex = 12;
            // 
            // ExpressTabStandingOrderHistory
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.radioGroup_StatusFilter);
            this.Controls.Add(this.expressGridEditEntity);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ExpressTabStandingOrderHistory";
            this.Size = new Size(852, 392);
            ((ISupportInitialize)(this.popupMenu)).EndInit();
            ((ISupportInitialize)(this.barManager)).EndInit();
            ((ISupportInitialize)(this.radioGroup_StatusFilter.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
