/*
 * Maintains worksheet records in a grid-backed editor. The constructor creates four services, then
 * starts an async load that fills the instrument, location and department lookups in turn before
 * giving the grid editor its row query, field bindings and callbacks. From then on the editor
 * drives the form through those callbacks: a loaded row fills the fields, a row action copies them
 * back onto the entity, the clear handler empties them, and validation marks empty fields. The
 * tests of the selected worksheet are kept apart from the row in _testsIds and are edited in a
 * relation dialog whose result is written straight through the worksheet service.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.LabManagement;
using MIVITIX.Core.BusinessLogic.Services.Vendors;
using MIVITIX.Core.DataTransferObjects.LabManagement;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Vendors.Instruments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.LIS.Environment;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraSplashScreen;

namespace App.Billing
{
    [Area(typeof(LocaleEntry29))]
    internal partial class WorksheetForm : GridForm
    {
        /// <summary>
        /// _service reads worksheets and reads and writes their test sets; the other three services
        /// only feed the lookups. The form creates all four and disposes them in Dispose.
        /// </summary>
        private readonly WorksheetService _service;
        private readonly LocationService _locationService;
        private readonly DepartmentService _departmentService;
        private readonly InstrumentService _instrumentService;
        /// <summary>
        /// Ids of the tests on the loaded worksheet: replaced by LoadEntity and after the tests
        /// dialog returns OK, emptied by ClearEntity. It starts as an empty list, so ClearEntity
        /// can run before any row has loaded.
        /// </summary>
        private List<int> _testsIds;

        #region Constructors

        /// <summary>
        /// InitializeComponent must come first, because InitializeData configures the controls it
        /// creates.
        /// </summary>
        public WorksheetForm()
        {
            InitializeComponent();

            _service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<WorksheetService>();
            _locationService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<LocationService>();
            _departmentService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DepartmentService>();
            _instrumentService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InstrumentService>();
            _testsIds = new List<int>();

            // InitializeData is async void, so the constructor does not wait for it; it returns at
            // the first await, and the grid and the activation handlers are set up only after all
            // three lookups finish loading.
            InitializeData();
        }

        /// <summary>
        /// The services and components are released only when disposing is true, that is, on an
        /// explicit Dispose and not from a finalizer; the base class then releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _service.Dispose();
                _locationService.Dispose();
                _departmentService.Dispose();
                _instrumentService.Dispose();
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The projection flattens the instrument, department and location navigations to their
        /// names. StatusFormatted takes its text from the flag, so an active worksheet shows
        /// Resources.Active and an inactive one shows Resources.Inactive.
        /// </summary>
        private async void InitializeData()
        {
            Func<IQueryable<Worksheet>, IQueryable<WorksheetDTO>> worksheetProjection = query => query.Select(worksheet => new WorksheetDTO()
            {
                Id = worksheet.Id,
                Code = worksheet.Code,
                Name = worksheet.Name,
                Instrument = worksheet.Instrument.Name,
                Department = worksheet.Department.Name,
                Location = worksheet.Location.Name,
                Active = worksheet.Active,
                StatusFormatted = worksheet.Active ? Resources.Active : Resources.Inactive
            });

            // The grid is loaded only after the three lookup lists are loaded on the UI thread. The
            // lookups load one after another, so each is bound before the grid query is taken.
            await LoadInstrumentsAsync();
            await LoadLocationsAsync();
            await LoadDepartmentsAsync();
            // Only the query object is taken here. It is passed with the projection to BindRows in
            // feedback mode rather than being enumerated by this method.
            IQueryable<Worksheet> worksheets = _service.GetAllEntities();

            // The callbacks are registered as follows. OnDtoLoaded fills the controls through
            // LoadEntity, the row action writes them back through SaveEntity, the registered event
            // handler clears them through ClearEntity, and OnResultLoaded checks them through
            // ValidateEntity. The BindValue calls pair Code, Name and the three foreign keys with
            // the text of the two edits and the SelectedId of the three lookups.
            LoadGrid<Worksheet, WorksheetDTO>(
                query => query,
                editor => editor
                    .AddHeaderControls(new Control[] { NameEdit })
                    .AddToolbarControls(new Control[] { testsButton })
                    .OnDtoLoaded(LoadEntity)
                    .AddRowAction(SaveEntity)
                    .AddEventHandler(ClearEntity, true)
                    .OnResultLoaded(ValidateEntity)
                    .BindControl(worksheet => worksheet.Code, NameEdit, "", false, "", false, false)
                    .BindValue<string, LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit>(worksheet => worksheet.Code, NameEdit, edit => edit.Text)
                    .BindValue<string, LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit>(worksheet => worksheet.Name, worksheetNameEdit, edit => edit.Text)
                    .BindValue<int?, SearchLookUpControl>(worksheet => worksheet.InstrumentId, instrumentLookup, lookup => lookup.SelectedId)
                    .BindValue<int?, SearchLookUpControl>(worksheet => worksheet.LocationId, locationLookup, lookup => lookup.SelectedId)
                    .BindValue<int?, SearchLookUpControl>(worksheet => worksheet.DepartmentId, departmentLookup, lookup => lookup.SelectedId)
                    .OnQueryBuilt(grid => grid
                        .BindRows(worksheets, worksheetProjection, GridDataSourceType.FeedBack)
                        .WithMultiSelect(true)
                        .ConfigureColumn(dto => dto.Code, column => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(dto => dto.Name, null, null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(dto => dto.Instrument, null, null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(dto => dto.Location, null, null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(dto => dto.Department, null, null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(dto => dto.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, false, Priority2.None, null, false)),
                null,
                false,
                true);

            // These handlers are attached only after the grid is configured. Until then,
            // activating or leaving the form does not toggle the tests button's UI manager.
            Activated += ShowButtons;
            Deactivate += HideButtons;
        }

        /// <summary>
        /// The service call runs on the thread pool, and the await resumes on the UI thread before
        /// the lookup is configured. The source and the value member take the same resource key.
        /// Delete is called before LoadAsync on every load.
        /// </summary>
        private async Task LoadInstrumentsAsync()
        {
            IQueryable<InstrumentDTO> instruments = await Task.Run(() => _instrumentService.GetAll());

            instrumentLookup.SetFormType(typeof(InstrumentEditForm)).BindList<InstrumentDTO>(lookup => lookup
                .SetSource(instruments, null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(160931))
                .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn<string>(instrument => instrument.Code, null, null, null, null)
                .AddColumn<string>(instrument => instrument.Name, null, null, null, null)
                .AddColumn<string>(instrument => instrument.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null));
            instrumentLookup.Delete();
            await instrumentLookup.LoadAsync();
        }

        /// <summary>
        /// This follows the same steps as LoadInstrumentsAsync, with location DTOs and the same
        /// code, name and status columns.
        /// </summary>
        private async Task LoadLocationsAsync()
        {
            IQueryable<LocationDTO> locations = await Task.Run(() => _locationService.GetAll());

            locationLookup.SetFormType(typeof(InstrumentEditForm)).BindList<LocationDTO>(lookup => lookup
                .SetSource(locations, null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(160931))
                .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn<string>(location => location.Code, null, null, null, null)
                .AddColumn<string>(location => location.Name, null, null, null, null)
                .AddColumn<string>(location => location.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null));
            locationLookup.Delete();
            await locationLookup.LoadAsync();
        }

        /// <summary>
        /// This follows the same steps as LoadInstrumentsAsync, with department DTOs and the same
        /// code, name and status columns.
        /// </summary>
        private async Task LoadDepartmentsAsync()
        {
            IQueryable<DepartmentDTO> departments = await Task.Run(() => _departmentService.GetAll());

            departmentLookup.SetFormType(typeof(InstrumentEditForm)).BindList<DepartmentDTO>(lookup => lookup
                .SetSource(departments, null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(160931))
                .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn<string>(department => department.Code, null, null, null, null)
                .AddColumn<string>(department => department.Name, null, null, null, null)
                .AddColumn<string>(department => department.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null));
            departmentLookup.Delete();
            await departmentLookup.LoadAsync();
        }

        /// <summary>
        /// This is the only place that enables the tests button, which the designer creates
        /// disabled, so the button stays off until a row has loaded. The count shown and _testsIds
        /// both come from element.Tests, so that collection must not be null.
        /// </summary>
        private void LoadEntity(Worksheet element)
        {
            NameEdit.Text = element.Code;
            worksheetNameEdit.Text = element.Name;
            instrumentLookup.SelectedId = element.InstrumentId;
            locationLookup.SelectedId = element.LocationId;
            departmentLookup.SelectedId = element.DepartmentId;
            descriptionMemo.Text = element.Description;
            testsButton.SelectedAmount = element.Tests.Count;
            testsButton.Enabled = true;
            _testsIds = element.Tests.Select(test => test.Id).ToList();
        }

        /// <summary>
        /// Only the scalar fields and foreign keys are copied onto the entity. The test set is not
        /// written here; it is saved separately through UpdateTests in the tests dialog handler.
        /// </summary>
        private void SaveEntity(Worksheet a, bool isNew)
        {
            a.Code = NameEdit.Text;
            a.Name = worksheetNameEdit.Text;
            a.InstrumentId = instrumentLookup.SelectedId;
            a.LocationId = locationLookup.SelectedId;
            a.DepartmentId = departmentLookup.SelectedId;
            a.Description = descriptionMemo.Text;
        }

        /// <summary>
        /// The lookups are reset with CancelEdit rather than by setting SelectedId. The tests count
        /// goes back to zero, but the button's Enabled state is not changed.
        /// </summary>
        private void ClearEntity(object sender, EventArgs e)
        {
            NameEdit.Clear();
            worksheetNameEdit.Clear();
            instrumentLookup.CancelEdit();
            locationLookup.CancelEdit();
            departmentLookup.CancelEdit();
            descriptionMemo.Text = string.Empty;
            _testsIds.Clear();
            testsButton.SelectedAmount = 0;
        }

        /// <summary>
        /// The checks fall into two tiers. An empty description or a missing department sets a
        /// warning at the Approved stage, while an empty name or code sets an error at the
        /// Submitted stage. For example, code "W1" with an empty name, a department set and an
        /// empty description sets both HasErrors and HasWarnings.
        /// </summary>
        private void ValidateEntity(ValidationState a)
        {
            if (string.IsNullOrEmpty(descriptionMemo.Text))
            {
                SetFieldError(descriptionMemo, ReviewStage.Approved, Resources.EmptyFieldsWarning, ErrorIconAlignment.MiddleRight);
                a.HasWarnings = true;
            }

            if (!departmentLookup.SelectedId.HasValue)
            {
                SetFieldError(departmentLookup, ReviewStage.Approved, Resources.EmptyFieldsWarning, ErrorIconAlignment.MiddleRight);
                a.HasWarnings = true;
            }

            if (string.IsNullOrEmpty(worksheetNameEdit.Text))
            {
                SetFieldError(worksheetNameEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                a.HasErrors = true;
            }

            if (string.IsNullOrEmpty(NameEdit.Text))
            {
                SetFieldError(NameEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                a.HasErrors = true;
            }
        }

        /// <summary>
        /// With no row selected the click does nothing. The first splash covers only the creation
        /// of the dialog. The preselected ids come fresh from the service through GetTests rather
        /// than from _testsIds.
        /// </summary>
        private void TestsButton_ButtonClickedEvent(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(244979), false, false, ParentFormState.Locked);

            var dialog = new RelationDialog();

            SplashHelper.CloseSplash(true);

            var query = new ActiveOrderEntryQuery()
            {
                Id = SelectedId,
                ListIds = _service.GetTests(SelectedId.Value).ToList()
            };

            // ConfigureTestColumns is given to both the primary sort (descending) and the
            // secondary sort (order None).
            IRelationEngine engine = dialog.ShowBrowserForSource<TestItem, TestDetailsForm>(
                query,
                "Tests",
                testQuery => testQuery
                    .SortBy(ConfigureTestColumns, ColumnSortOrder.Descending)
                    .ThenSortBy(ConfigureTestColumns, ColumnSortOrder.None),
                false);

            // Only an OK result changes anything; cancelling leaves the stored tests and the
            // button count as they were.
            if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Locked);

                int[] selectedTests = engine.GetIds();
                // The new test set is saved at once through the service, apart from the grid's row
                // save. For example, if the engine returns ids 4, 9 and 12, those three are
                // stored, _testsIds becomes [4, 9, 12] and the button shows 3.
                _service.UpdateTests(SelectedId.Value, selectedTests);
                _testsIds = selectedTests.ToList();
                testsButton.SelectedAmount = selectedTests.Count();

                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Defines five editable TestItem columns. The status column uses the same caption resource
        /// as the status columns of the worksheet grid and the lookups.
        /// </summary>
        private static void ConfigureTestColumns(GridColumnConfigurator<TestItem> columns)
        {
            columns
                .AddEditableColumn(test => test.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(test => test.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(test => test.Type, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(test => test.WorksheetName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(test => test.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// Runs on Activated, so the tests button's UI manager is shown while this form is active.
        /// </summary>
        private void ShowButtons(object sender, EventArgs e) => 
            testsButton.ShowUIManager(true);

        /// <summary>
        /// Runs on Deactivate, so the tests button's UI manager is hidden when the form loses
        /// focus.
        /// </summary>
        private void HideButtons(object sender, EventArgs e) => 
            testsButton.ShowUIManager(false);

        #endregion
    }
}
