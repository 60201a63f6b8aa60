/*
 * Shows a searchable list of calls with corporate, patient, test and call-date filters, and opens
 * order, result and report views for the chosen rows. The constructor builds the designer
 * controls, then Init hands InitGridLayout to the grid panel, which returns the controller that
 * all later row reads, filtering and bar-button visibility go through. Search builds a LINQ filter
 * from the current filter controls and passes it to that controller. Selection changes toggle the
 * toolbar buttons. Each button handler reads rows from the controller, shows a splash while the
 * next window is built, and closes the splash before that window opens.
 */
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.BarItems;
using LinqKit;
using LIS.Express.Forms.Orders.Enums;
using LIS.Express.ViewModels;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Results;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Core.Extensions;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace App.Billing
{
    [Area(typeof(ResourceEntry23))]
    internal partial class CallOrdersForm : ScannerForm
    {
        #region Constants
        /// <summary>
        /// Bar item names: InitGridLayout uses them as each LISBarItem's Name, and the selection
        /// handler passes the same strings to SetColumnsVisible, so renaming one without the other
        /// breaks that button's visibility toggling.
        /// </summary>
        private const string BarButtonEditGridOrder = "barButtoneditGridOrder";
        /// <summary>
        /// Despite its name, this is the Name of the bar item captioned "Logger", whose click runs
        /// OnBarButtonLoggerClick.
        /// </summary>
        private const string barButtonInquiryOrder = "barButtonInquiryOrder";

        private const string BarButtonDetails = "barButtonDetails";
        #endregion

        #region Variables
        /// <summary>
        /// When true, CallEditableGridFormOnSelectionChanged returns before changing any button
        /// visibility.
        /// </summary>
        private bool _preventStatusChange;

        /// <summary>
        /// Set once in Init from gridView.ProcessSelection; filters are written against CallDTO,
        /// while rows read back from it expose OrderId.
        /// </summary>
        private EntityGridController<MIVITIX.Core.DataTransferObjects.Rules.Calls.CallDTO, CallGridDTO> gridController;
        #endregion

        #region Controls
        private DevExpress.XtraEditors.PanelControl panelControlFilter;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btnResetFilter;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private EntityLookupControl lookUpEditCorporate;
        private EntityLookupControl lookUpEditPatient;
        private EntityLookupControl lookUpEditTests;
        private DateRangeSelector dateFilterControlCallData;
        private GroupControl groupControlCallTime;
        protected GridExportPanel gridView;
        #endregion

        #region Constructors
        public CallOrdersForm()
        {
            // InitializeComponent must run first, because Init and the lookup setup use controls
            // that only exist after it.
            InitializeComponent();
            Init();
            InitClientLookup();
            InitPatientLookup();
            InitTestLookup();
        }


        private void Init()
        {
            // ProcessSelection calls InitGridLayout with the controller so columns and bar items
            // exist before the controller is stored and used.
            gridController = gridView.ProcessSelection<MIVITIX.Core.DataTransferObjects.Rules.Calls.CallDTO, CallGridDTO>(InitGridLayout);
            gridView.ReportType = ReportTypeEnum.InquiryOrders;
            gridView.SelectionChanged += CallEditableGridFormOnSelectionChanged;
            // LoadGrid runs with the parameters the panel supplies whenever grid settings change.
            gridView.AddSettingsChangedHandler(LoadGrid);
            gridView.IsAutoRefresh = false;
            FormHelpSection = ErrorCode.Code19;

        }

        /// <summary>
        /// Runs the service call on a thread-pool thread so the awaiting UI handler is not blocked,
        /// and returns the task unstarted-awaited to the caller.
        /// </summary>
        private Task<List<CallOrderResultDTO>> GetCallOrderResultDTO(IList<int> callIds)
        {
            var result = Task.Run(() =>
            {
                var resultCallService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CallResultServices>();
                using (resultCallService)
                {
                    // ToList materialises the calls while the service is still in scope; the using
                    // block disposes the service as soon as the lambda returns.
                    return resultCallService.GetCalls(callIds).ToList();
                }
            });

            return result;
        }

        /// <summary>
        /// Builds a CallInquiry PDF report for the OrderIds of the selected grid rows and shows it
        /// as a tracked dialog; with no selected rows it returns without showing a splash or
        /// report.
        /// </summary>
        private void LoadGrid(Dictionary<string, object> parameters)
        {
            var gridData = gridView.GetSelectedItems<CallGridDTO>();
            if (!gridData.Any())
                return;
            var callIds = gridData.Select(x => x.OrderId).ToList();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(82519), false, false, ParentFormState.Locked);

            // The splash stays up only while CreateReport runs and is closed before the dialog
            // opens, so it never covers the report window.
            var report = ReportFactory.Instance.CreateReport<int>(callIds, ReportTypeEnum.CallInquiry, ReportFormat.Pdf, null, null, parameters);
            SplashHelper.CloseSplash(true);

            _ = WinFormsHelpers.ShowDialogTracked(report, this);
        }


        #endregion

        /// <summary>
        /// Keeps the toolbar in step with the selection: editing needs exactly one row, details and
        /// logger need at least one.
        /// </summary>
        private void CallEditableGridFormOnSelectionChanged(object sender, SelectedRowsEventArgs e)
        {
            if (_preventStatusChange)
                return;

            // Example: with 3 rows selected, isOneItemSelected is false and isAnyItemSelected is
            // true, so Edit is hidden while Details and Logger are shown; with 0 rows all three
            // are hidden.
            var isOneItemSelected = e.SelectedRows == 1;
            var isAnyItemSelected = e.SelectedRows > 0;
            gridController.SetColumnsVisible(isOneItemSelected, new[] { BarButtonEditGridOrder });
            gridController.SetColumnsVisible(isAnyItemSelected, new[] { BarButtonDetails, barButtonInquiryOrder });
        }
        /// <summary>
        /// Opens the selected order in OrderRequisitionForm2; the form is disposed only after the
        /// awaited ShowOrder completes.
        /// </summary>
        private async void OnBarButtonEditGridOrderClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // SingleOrDefault yields null when no row comes back, and the handler then does
            // nothing; it throws if more than one row is returned, which the selection handler
            // guards against by showing this button only for a single selected row.
            var selectedOrder = gridController.GetRows().SingleOrDefault(); if (selectedOrder == null)
                return;
            SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110211), false, false, ParentFormState.Locked);
            using (var orderForm = new OrderRequisitionForm2())
            {
                // The splash covers the creation of the order form and is closed before ShowOrder
                // so it does not sit over the order window.
                SplashHelper.CloseSplash(true);
                await orderForm.ShowOrder(this, OrderEditSource.Default, selectedOrder.OrderId, true);
            }
        }

        /// <summary>
        /// Collects the OrderId of every row the controller returns and shows them together in one
        /// result grid dialog owned by the parent form.
        /// </summary>
        private void OnBarButtonDetailsClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var orderIds = gridController.GetRows().Select(x => x.OrderId).ToList();

            SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(162847), false, false, ParentFormState.Locked);
            // The result grid is disposed when the dialog closes, because the using block ends
            // after ShowDialogTracked returns.
            using (var resultGrid = OrderResultGridConfigurator.CreateForOrderIds(orderIds))
            {
                SplashHelper.CloseSplash(true);
                _ = WinFormsHelpers.ShowDialogTracked(resultGrid, this.ParentForm);
            }

        }

        /// <summary>
        /// Fetches call result data in the background first, and only then shows the splash while
        /// the result grid is built, so the splash does not cover the fetch.
        /// </summary>
        private async void OnBarButtonLoggerClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The IDs passed on to GetCallOrderResultDTO are the controller's row handles.
            var callIds = gridController.GetRowHandles().ToList();
            var calls = await GetCallOrderResultDTO(callIds);

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // Opens the grid in CallOrderMode.Active as a modal dialog owned by this form, unlike
            // the other handlers, which use ParentForm as owner.
            using (var resultGrid = OrderResultGrid.Create2(calls, OrderResultGrid.CallOrderMode.Active))
            {
                SplashHelper.CloseSplash(true);
                resultGrid.ShowDialog(this);
            }
        }

        /// <summary>
        /// event handler btnRefreshClick
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the e</param>
        private void btnRefreshClick(object sender, EventArgs e)
        {
            // The grid only changes on Search; editing filter controls alone does not reload it.
            RefreshCallGrid();
        }


        #region Clear

        /// <summary>
        /// event handler btnResetFilterClick
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the e</param>
        private void btnResetFilterClick(object sender, EventArgs e)
        {
            // Only the filter controls are touched; the grid keeps its current filter until Search
            // is pressed again.
            ClearControls();
        }

        /// <summary>
        /// clear all the controls
        /// </summary>
        private void ClearControls()
        {
            lookUpEditCorporate.Refresh();
            lookUpEditPatient.Refresh();
            lookUpEditTests.Refresh();
            // Clears the call-date range so neither date bound is applied on the next search.
            dateFilterControlCallData.ResetDates();
        }
        #endregion

        #region InitControls
        /// <summary>
        /// Columns appear in the order added, and the grid starts sorted by CallTime, newest first;
        /// each bar item's Name matches one of the constants so the selection handler can toggle
        /// it.
        /// </summary>
        private void InitGridLayout(EntityGridController<MIVITIX.Core.DataTransferObjects.Rules.Calls.CallDTO, CallGridDTO> controller)
        {
            controller
                .AddColumn(x => x.CallTime, c => c.WithWidth(150).WithDisplayFormat(ResourceStrings.GetString2(146199)).WithSortOrder(ColumnSortOrder.Descending), null, null, null, false, Priority2.None, null, false)
                .AddColumn(x => x.PatientClientName, c => c.WithCaption("Corporate"), null, null, null, false, Priority2.None, null, false)
                .AddColumn(x => x.PatientLastName, c => c.WithCaption("RPATIENTLASTNAME"), null, null, null, false, Priority2.None, null, false)
                .AddColumn(x => x.PatientFirstName, c => c.WithCaption("RPATIENTFIRSTNAME"), null, null, null, false, Priority2.None, null, false)
                .AddColumn(x => x.OrderCode, c => c.WithCaption("REPORTIDENTIFIER_ORDERID"), null, null, null, false, Priority2.None, null, false)
                .AddColumn(x => x.ContactName, c => c.WithCaption("ContactInOrderRoom"), null, null, null, false, Priority2.None, null, false)
                .AddColumn(x => x.ContactPhone, c => c.WithCaption("Contact phone in order room"), null, null, null, false, Priority2.None, null, false)
                .AddColumn(x => x.StatusFormatted, c => c.WithCaption("Status"), null, null, null, false, Priority2.None, null, false)
                .AddBarItem(new LISBarItem() { Name = BarButtonEditGridOrder, Caption = "EditOrder", Image = Resources.edit_oclimg16, ClickEvent = OnBarButtonEditGridOrderClick })
                .AddBarItem(new LISBarItem() { Name = BarButtonDetails, Caption = "Details", Image = Resources.inquiry_img, ClickEvent = OnBarButtonDetailsClick })
                .AddBarItem(new LISBarItem() { Name = barButtonInquiryOrder, Caption = "Logger", Image = Resources.info_icon_16, ClickEvent = OnBarButtonLoggerClick });
        }

        /// <summary>
        /// The projection is applied to the IQueryable of clients, so only Id, Code, Name and
        /// Active are selected; items show Name and yield Id as their value.
        /// </summary>
        private void InitClientLookup()
        {
            Func<IQueryable<Client>, IQueryable<NamedCodeDto>> selectClients = clients => clients.Select(c => new NamedCodeDto
            {
                Id = c.Id,
                Code = c.Code,
                Name = c.Name,
                Active = c.Active
            });

            lookUpEditCorporate
                .WithCaption(ResourceStrings.GetString2(17756))
                .WithElementType(typeof(ClientEditForm))
                .ConfigureLookup<Client, NamedCodeDto>(binder => binder
                    .LoadData(selectClients, null, null, ResourceStrings.GetString2(82514))
                    .WithDisplayMember(ExpressionHelper.GetExpressionPath<NamedCodeDto, string>(x => x.Name))
                    .WithValueMember(ExpressionHelper.GetExpressionPath<NamedCodeDto, int>(x => x.Id))
                    .AddCustomColumn(x => x.Code, null, null, null, null)
                    .AddCustomColumn(x => x.Name, null, null, null, null)
                    .AddCustomColumn(x => x.StatusLabel, c => c.WithCaption("Status").FitToBestWidth(), null, null, null))
                .ConfigureGrid<NamedCodeDto>(grid => grid
                    .AddEditableColumn(x => x.Name, null, null, null, null));
            // Initialize is called after the whole fluent configuration, so the lookup starts with
            // its caption, columns and data source in place.
            lookUpEditCorporate.Initialize();
        }

        private void InitPatientLookup()
        {
            // Same pattern as the client lookup, projecting patients to PatientDto with birth date
            // and active flag.
            Func<IQueryable<Patient>, IQueryable<PatientDto>> selectPatients = patients => patients.Select(p => new PatientDto
            {
                Id = p.Id,
                Code = p.Code,
                LastName = p.LastName,
                FirstName = p.FirstName,
                DateOfBirth = p.BirthDate,
                Active = p.Active
            });

            lookUpEditPatient
                .WithCaption(ResourceStrings.GetString2(18050))
                .WithElementType(typeof(PatientForm))
                .ConfigureLookup<Patient, PatientDto>(binder => binder
                    .LoadData(selectPatients, null, null, ResourceStrings.GetString2(82514))
                    .WithDisplayMember(ExpressionHelper.GetExpressionPath<PatientDto, string>(x => x.FullName))
                    .WithValueMember(ExpressionHelper.GetExpressionPath<PatientDto, int>(x => x.Id))
                    .AddCustomColumn(x => x.LastName, null, null, null, null)
                    .AddCustomColumn(x => x.FirstName, null, null, null, null)
                    .AddCustomColumn(x => x.DateOfBirth, c => c.WithCaption(ResourceStrings.GetString2(398392)).FitToBestWidth(), null, null, null)
                    .AddCustomColumn(x => x.StatusLabel, c => c.WithCaption("Status").FitToBestWidth(), null, null, null))
                .ConfigureGrid<PatientDto>(grid => grid
                    .AddEditableColumn(x => x.FirstName, null, null, null, null)
                    .AddEditableColumn(x => x.LastName, null, null, null, null));
            // Must follow the configuration above, as with the client lookup.
            lookUpEditPatient.Initialize();
        }

        private void InitTestLookup()
        {
            // Test items take their Name from the test's ShortName, so that short name is what the
            // lookup displays and what its Name column shows.
            Func<IQueryable<Test>, IQueryable<TestItem2>> selectTests = tests => tests.Select(t => new TestItem2
            {
                Id = t.Id,
                Code = t.Code,
                Name = t.ShortName,
                TestType = t.Type,
                Active = t.Active
            });

            lookUpEditTests
                .WithCaption(ResourceStrings.GetString2(18281))
                .WithElementType(typeof(TestDetailsForm))
                .ConfigureLookup<Test, TestItem2>(binder => binder
                    .LoadData(selectTests, null, null, ResourceStrings.GetString2(82514))
                    .WithDisplayMember(ExpressionHelper.GetExpressionPath<TestItem2, string>(x => x.Name))
                    .WithValueMember(ExpressionHelper.GetExpressionPath<TestItem2, int>(x => x.Id))
                    .AddCustomColumn(x => x.Code, null, null, null, null)
                    .AddCustomColumn(x => x.Name, null, null, null, null)
                    .AddCustomColumn(x => x.StatusLabel, c => c.WithCaption("Status").FitToBestWidth(), null, null, null))
                .ConfigureGrid<TestItem2>(grid => grid
                    .AddEditableColumn(x => x.Code, c => c.FitToBestWidth(), null, null, null)
                    .AddEditableColumn(x => x.Name, null, null, null, null));
            // Must follow the configuration above, as with the other lookups.
            lookUpEditTests.Initialize();
        }

        /// <summary>
        /// Fills the call grid with the calls matching the current filter.
        /// </summary>
        private void RefreshCallGrid()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(256611), false, false, ParentFormState.Locked);

            // Starts from an always-true predicate so each active filter can be ANDed on with
            // LinqKit's And; with no filters set every call matches.
            Expression<Func<MIVITIX.Core.DataTransferObjects.Rules.Calls.CallDTO, bool>> callFilter = x => true;

            // The expression reads SelectedIds from the control itself when it is evaluated,
            // rather than a copy taken here.
            if (lookUpEditCorporate.SelectedIds.Any())
                callFilter = callFilter.And(c => lookUpEditCorporate.SelectedIds.Contains(c.PatientClientId));
            if (lookUpEditPatient.SelectedIds.Any())
                callFilter = callFilter.And(c => lookUpEditPatient.SelectedIds.Contains(c.PatientId));
            // A call matches if any one of its tests is among the selected tests.
            if (lookUpEditTests.SelectedIds.Any())
                callFilter = callFilter.And(c => lookUpEditTests.SelectedIds.Intersect(c.Tests).Any());
            if (dateFilterControlCallData.StartDate != null)
            {
                // Both date bounds are inclusive, and once either is set, calls without a CallTime
                // are excluded. Example: start set and end empty gives x => true &&
                // c.CallTime.HasValue && c.CallTime >= start.
                callFilter = callFilter.And( c => c.CallTime.HasValue && c.CallTime >= dateFilterControlCallData.StartDate);
            }

            if (dateFilterControlCallData.EndDate != null)
            {
                callFilter = callFilter.And(c => c.CallTime.HasValue && c.CallTime <= dateFilterControlCallData.EndDate);
            }

            // Applies the combined filter, then clears the selection so the button visibility is
            // not left over from rows of the previous result.
            gridController.SetFilter(callFilter);
            gridController.ClearSelection3();
            SplashHelper.CloseSplash(true);
        }
        #endregion
    }
}
