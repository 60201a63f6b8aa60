/*
 * A WinForms control that shows a patient's standing-order history in a virtual grid with a page
 * size of 250, filtered by patient and by a status radio filter. The constructor lays out the grid
 * entity first, then creates the search service and its virtual data source, builds the grid, and
 * hooks up printing, the status filter and row-selection handlers. The patient filter and the
 * current status filter are always passed to the data source together, and the grid is then
 * refreshed to query again. Status changes are stored at once but applied only once a patient is
 * set. The Edit and Convert buttons open a form for the current patient and reload the grid after
 * it closes.
 */
using App.Billing;
using DevExpress.Data;
using DevExpress.XtraEditors;
using LIS.Express.Core;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Controls.Order.TabPatientHistoryTabs.Enum;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.History;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.History;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace LIS.Express.Controls.Order.TabPatientHistoryTabs
{
    public class ExpressTabPatientStandingOrderHistory : XtraUserControl
    {
        /// <summary>
        /// These bar item names are used both to register the buttons and later to toggle their
        /// visibility through SetColumnsVisibility, so the two uses must match.
        /// </summary>
        private const string _BarButtomEdit = "barButtomEdit";
        private const string _btnNewStandingOrder = "btnNewStandingOrder";
        /// <summary>
        /// "d" is the .NET standard short-date pattern. It is applied to the date columns and also
        /// to Description.
        /// </summary>
        private const string _dateDisplayFormat = "d";

        private ISearchOperationService<StandingOrderHistoryDTO> _searchService;
        /// <summary>
        /// Zero means no patient is selected. Edit, Convert and a status change all check for zero
        /// before they act.
        /// </summary>
        private int _currentPatientId;
        private IGridPresenter<StandingOrderHistoryDTO> _dataMap;
        private VirtualGridDataSource<StandingOrderHistoryDTO> _searchResultPanel;
        /// <summary>
        /// Stays null until a patient filter is applied. The status filter starts as match-all, so
        /// at first only the patient restricts rows.
        /// </summary>
        private Expression<Func<StandingOrderHistoryDTO, bool>> _patientFilter;
        private Expression<Func<StandingOrderHistoryDTO, bool>> _statusFilter = p => true;
        private IContainer components = null;
        private LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity _expressGridEditEntity;

        public ExpressTabPatientStandingOrderHistory()
        {
            // Must run before CreateSearchResultPanel, which uses _expressGridEditEntity.
            InitializeComponent();
            CreateSearchResultPanel();
        }

        /// <summary>
        /// Sets the patient and status filters together and refreshes the grid right away.
        /// </summary>
        internal void FilterByPatient(int patientId)
        {
            _currentPatientId = patientId;

            // The lambda captures this call's patientId, so passing 42 filters to rows where
            // PatientId == 42.
            _patientFilter = p => p.PatientId == patientId;
            _searchResultPanel.SetFilter(_patientFilter, _statusFilter);

            LoadData();
        }

        /// <summary>
        /// Only clears the grid entity and the patient id. The filters on the data source are kept,
        /// and later status changes are stored but not applied.
        /// </summary>
        internal void ResetPatientSelection()
        {
            _currentPatientId = 0;

            _expressGridEditEntity.Clear();
        }

        /// <summary>
        /// Same filter setup as FilterByPatient, but it clears the grid selection instead of
        /// refreshing.
        /// </summary>
        internal void ApplyPatientFilter(int patientId)
        {
            _currentPatientId = patientId;

            _patientFilter = p => p.PatientId == patientId;
            _searchResultPanel.SetFilter(_patientFilter, _statusFilter);

            _dataMap.ClearSelection6();
        }

        //create services
        private void CreateServices()
        {
            // The service comes from the global service provider, and the virtual data source
            // below queries through it.
            _searchService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientStandingOrderHistoryServices>();

            _searchResultPanel = new VirtualGridDataSource<StandingOrderHistoryDTO>(_searchService, null);
        }


        //create search result panel
        private void CreateSearchResultPanel()
        {
            // Runs first so that _searchResultPanel exists when the grid builder callback binds it
            // as the data source.
            CreateServices();

            _dataMap = _expressGridEditEntity.CreateGridBuilder<StandingOrderHistoryDTO>(LoadBarItemCollection);

            _expressGridEditEntity.OnPrintClick(printCallback =>
            {
                SplashHelper.ShowSplashControl(this, true, true, nameof(ExpressTabPatientStandingOrderHistory), null, false, false);

                // Materialized once, so the emptiness check and the report use the same set of
                // ids.
                var selectedIds = _dataMap.GetRowIds().ToList();
                if (!selectedIds.Any())
                {
                    SplashHelper.CloseSplash(true); // no orders were selected
                    return;
                }

                // The report is built in HTML for the collected ids and disposed when its dialog
                // closes.
                using (var report = ReportFactory.Instance.CreateReport(selectedIds, ReportTypeEnum.PatientStandingOrder,
                    ReportFormat.Html, null, null, null))
                {
                    report.BringToFront();
                    // The splash is closed before the modal dialog, which blocks until the report
                    // window is closed.
                    SplashHelper.CloseSplash(true);
                    var result = WinFormsHelpers.ShowDialogTracked(report, ParentForm);
                }
            });

            // The "Convert to Active" button is visible from the start. Only the Edit button is
            // later toggled by row selection.
            _dataMap.SetColumnsVisibility(true, new[] { _btnNewStandingOrder });

            var filterStatus = EnumItem.GetEnumItems<FilterStandingOrderStatusEnum>();
            // Status filter choices come from the enum values, with the first item selected at
            // first.
            _expressGridEditEntity.SetFilterItems(filterStatus, 0);

            // ValueChanged rebuilds the status filter, and RowSelected toggles the Edit button.
            _expressGridEditEntity.ValueChanged += _expressGridEditEntity_CurrentRadioButtonOnChanged;
            _expressGridEditEntity.RowSelected += _expressGridEditEntity_PerformRowSelected;
            _expressGridEditEntity.SetPageSize(250);
        }

        private void LoadData()
        {
            // Refreshing makes the virtual source query the service again with its current
            // filters.
            _dataMap.GetGridView().RefreshData();
        }

        //load bar item collection
        private void LoadBarItemCollection(IGridView<StandingOrderHistoryDTO> gridView)
        {
            // Binds the grid to the virtual data source. Id, TestId and SeriesInfo are hidden and
            // removed from column customization. Description can't be sorted or filtered. The two
            // buttons are added as bar items, and rows are sorted by Id descending, so the highest
            // Id comes first.
            gridView
                .SetDataSourceObject(_searchResultPanel)
                .ConfigureGrid(columns => columns
                    .AddTextColumn(p => p.Id,
                        column => column.WithCaption(nameof(StandingOrderHistoryDTO.Id)).WithVisible(false).HideFromCustomization().WithSortOrder(ColumnSortOrder.Descending),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(p => p.Id,
                        column => column.WithCaption(nameof(StandingOrderHistoryDTO.Id)).WithVisible(false).HideFromCustomization(),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(p => p.TestId,
                        column => column.WithCaption(nameof(StandingOrderHistoryDTO.TestId)).WithVisible(false).HideFromCustomization(),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(p => p.SeriesInfo,
                        column => column.WithCaption(nameof(StandingOrderHistoryDTO.SeriesInfo)).WithVisible(false).HideFromCustomization(),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(p => p.TestName,
                        column => column.WithCaption(nameof(StandingOrderHistoryDTO.TestName)),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(p => p.StartDate,
                        column => column.WithCaption(nameof(StandingOrderHistoryDTO.StartDate)).WithDisplayFormat(_dateDisplayFormat),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(p => p.Description,
                        column => column.WithCaption(nameof(StandingOrderHistoryDTO.Description)).WithDisplayFormat(_dateDisplayFormat)
                            .WithAllowSort(false).WithAutoFilter(false).WithAllowFilter(false),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(p => p.EndDate,
                        column => column.WithCaption(nameof(StandingOrderHistoryDTO.EndDate)).WithDisplayFormat(_dateDisplayFormat),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(p => p.PhysicianLastName,
                        column => column.WithCaption(nameof(StandingOrderHistoryDTO.PhysicianLastName)),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(p => p.PhysicianFirstName,
                        column => column.WithCaption(nameof(StandingOrderHistoryDTO.PhysicianFirstName)),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(p => p.Status,
                        column => column.WithCaption(nameof(StandingOrderHistoryDTO.Status)),
                        null, null, null, null, false, Priority2.None, null, false))
                .AddBarItem(new LISBarItem
                {
                    Name = _BarButtomEdit,
                    Caption = "Edit",
                    Image = LIS.Properties.Resources.edit_oclimg16,
                    ClickEvent = BtnEdit_Clicked
                })
                .AddBarItem(new LISBarItem
                {
                    Name = _btnNewStandingOrder,
                    Caption = "Convert to Active",
                    Image = LIS.Properties.Resources.NewStandingOrder,
                    ClickEvent = BtnConvert_Clicked
                })
                .SetShowGroupPanel(true)
                .SetAutoFilter(false)
                .SortBy(p => p.Id, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// The dialog's result is ignored, and the grid reloads however the form was closed.
        /// </summary>
        private async void BtnEdit_Clicked(object sender, EventArgs e)
        {
            // Needs at least one row and a selected patient, otherwise nothing happens and no
            // splash is shown.
            if (_dataMap.GetRows().FirstOrDefault() == null || _currentPatientId == 0) return;
            SplashHelper.ShowSplashControl(this, true, true, nameof(ExpressTabPatientStandingOrderHistory), null, false, false);

            // The splash stays up while the form is created asynchronously, then closes before the
            // modal dialog appears.
            using (var window = await SelectPatientForm.CreateForPatientAsync(_currentPatientId))
            {
                SplashHelper.CloseSplash(true);
                var dialogResult = WinFormsHelpers.ShowDialogTracked(window, ParentForm);
                LoadData();
            }
        }

        /// <summary>
        /// Unlike Edit, this checks only for a selected patient and not for any rows.
        /// </summary>
        private async void BtnConvert_Clicked(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Returning before the splash is shown means no splash is left open.
            if (_currentPatientId == 0) return;
            SplashHelper.ShowSplashControl(this, true, true, nameof(ExpressTabPatientStandingOrderHistory), null, false, false);

            using (var window = await SelectPatientForm.CreateForPatientAsync(_currentPatientId))
            {
                SplashHelper.CloseSplash(true);
                var dialogResult = WinFormsHelpers.ShowDialogTracked(window, ParentForm);
                LoadData();
            }
        }

        private void _expressGridEditEntity_CurrentRadioButtonOnChanged(object sender, SelectedValueEventArgs e)
        {
            // The event value is cast straight to the enum, so the filter items must come from
            // FilterStandingOrderStatusEnum, as set up in CreateSearchResultPanel.
            var selectedStatus = (FilterStandingOrderStatusEnum)e.SelectedValue;

            Expression<Func<StandingOrderHistoryDTO, bool>> filter;
            switch (selectedStatus)
            {
                case FilterStandingOrderStatusEnum.Active:
                    filter = p => p.Status == StandingOrderStatus.Active;
                    break;
                case FilterStandingOrderStatusEnum.Canceled:
                    filter = p => p.Status == StandingOrderStatus.Canceled;
                    break;
                case FilterStandingOrderStatusEnum.Expired:
                    filter = p => p.Status == StandingOrderStatus.Expired;
                    break;
                // Any value other than Active, Canceled or Expired matches every row.
                default:
                    filter = p => true;
                    break;
            }

            // Stored before the patient check, so the next FilterByPatient or ApplyPatientFilter
            // picks up the chosen status even when no patient is set.
            _statusFilter = filter;
            if (_currentPatientId == 0) return;
            _searchResultPanel.SetFilter(_patientFilter, _statusFilter);
            LoadData();
        }

        private void _expressGridEditEntity_PerformRowSelected(object sender, RowselectedEventArgs e)
        {
            // The Edit button shows only when exactly one row is selected. A RowCount of 0 or 2
            // hides it.
            bool singleSelection = e.RowCount == 1;
            _dataMap.SetColumnsVisibility(singleSelection, new[] { _BarButtomEdit });
        }

        /// <summary>
        /// The service is disposed only if it implements IDisposable. The service, data source and
        /// grid presenter are disposed inside the same non-null check as components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    (_searchService as IDisposable)?.Dispose();
                    _searchResultPanel?.Dispose();
                    _dataMap?.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style layout: the grid entity fills the whole control, and radio filters are
        /// turned on for the status choices.
        /// </summary>
        private void InitializeComponent()
        {
            _expressGridEditEntity = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            SuspendLayout();
            // 
            // _expressGridEditEntity
            // 
            _expressGridEditEntity.CurrentReportType = default(ReportTypeEnum);
            _expressGridEditEntity.DataSource = null;
            _expressGridEditEntity.Dock = DockStyle.Fill;
            _expressGridEditEntity.Location = new Point(0, 0);
            _expressGridEditEntity.Margin = new Padding(3, 4, 3, 4);
            _expressGridEditEntity.Name = "_expressGridEditEntity";
            _expressGridEditEntity.ReadOnly = false;
            _expressGridEditEntity.ShowRadioButtonFilters = true;
            _expressGridEditEntity.Size = new Size(1005, 624);
            _expressGridEditEntity.TabIndex = 0;
            // 
            // ExpressTabPatientStandingOrderHistory
            // 
            AutoScaleDimensions = new SizeF(7F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_expressGridEditEntity);
            Name = "ExpressTabPatientStandingOrderHistory";
            Size = new Size(1005, 624);
            ResumeLayout(false);
        }
    }
}
