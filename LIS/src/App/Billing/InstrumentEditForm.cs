/*
 * Edits instrument records in a grid form. The location and department lookups are loaded first,
 * then the grid is built through an entity editor that binds the header text boxes and lookups to
 * Instrument fields, fills them when a row loads, copies them back on save and checks that code
 * and name are present. Comments bypass that save path: the comment button's BeforeSave and
 * AfterSave handlers read and write them through the instrument service. Test links are edited in
 * a relation dialog opened from the quantity button, and the radio group picks which sort the
 * dialog uses. The linked-test count is fetched off the UI thread for each loaded row, then
 * marshalled back to update the badge.
 */
using DevExpress.Data;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.LabManagement;
using MIVITIX.Core.BusinessLogic.Services.Vendors;
using MIVITIX.Core.DataTransferObjects.LabManagement;
using MIVITIX.Core.DataTransferObjects.Vendors.Instruments;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    [Area(typeof(LocaleEntry13))]
    internal class InstrumentEditForm : GridForm
    {
        #region Services
        /// <summary>
        /// Readonly, so it can be set only here or in the constructor. It serves the grid rows and
        /// projection, comment reads and writes, test links and test counts.
        /// </summary>
        private readonly InstrumentService _instrumentService;
        /// <summary>
        /// Field initializers run before the constructor body, so these two services exist before
        /// GridSetup uses them. _instrumentService is created in the constructor, also before
        /// GridSetup.
        /// </summary>
        private readonly LocationService _locationService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<LocationService>();
        private readonly DepartmentService _departmentService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DepartmentService>();
        #endregion

        #region Constructor
        /// <summary>
        /// The order of the steps matters: the controls, then the instrument service, then the
        /// grid. The comment-button events are hooked after GridSetup has started.
        /// </summary>
        public InstrumentEditForm()
        {
            // Creates every control that the later steps touch, so it has to run first.
            InitializeComponent();
            // Must be assigned before GridSetup, which queries it.
            _instrumentService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InstrumentService>();
            // GridSetup is async void, so the constructor continues from its first pending await.
            // ApplyFileIdVisibility and the comment wiring therefore run while the lookups may
            // still be loading.
            GridSetup();
            ApplyFileIdVisibility();
            _txtComments.WithTypeComment(LIS.Express.Controls.ButtonComments.TypeComment.Description);
            // BeforeSave reloads the stored comment. AfterSave writes the edited one.
            _txtComments.BeforeSave += new CommentButton.BeforeSaveEventHandler(_txtComments_BeforeSave);
            _txtComments.AfterSave += new CommentButton.AfterSaveEventHandler(_txtComments_AfterSave);
            FormHelpSection = ErrorCode.Code103;

            // The quantity button's image is set in code, not in the designer.
            _txtQuantityResult.ButtonImage = LIS.Properties.Resources.Test_img16;
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The form creates these services itself and so disposes them. The null checks cover a
            // failure partway through construction.
            if (disposing)
            {
                _instrumentService?.Dispose();
                _locationService?.Dispose();
                _departmentService?.Dispose();
                components?.Dispose();
            }
            // Called whether disposing is true or false, so the base form always releases its own
            // resources.
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// panelControl2 holds _txtFileId (see InitializeComponent), so hiding the panel also hides
        /// the text box. The value is still loaded and saved for every role.
        /// </summary>
        private void ApplyFileIdVisibility()
        {
            // Non-administrators never see the FileId panel or label. FuncGetRecord still writes
            // _txtFileId.Text back, so a hidden value loaded from the row is kept on save.
            bool isAdministrator = UserAuthenticator.Instance.CurrentUser.Role == UserRole.Administrator;
            panelControl2.Visible = isAdministrator;
            _lblFileId.Visible = isAdministrator;
            // This must run after InitializeComponent. It replaces the Upper casing set there, so
            // FileId keeps the case the user types.
            _txtFileId.CharacterCasing = CharacterCasing.Normal;
        }

        /// <summary>
        /// Runs once, from the constructor.
        /// </summary>
        private async void GridSetup()
        {
            // The loads run on the UI thread, where their awaits resume. The grid is not built until
            // locations, departments and the instrument query have all returned.
            // Locations load before departments. Each lookup is bound and filled before the grid
            // is configured, so SelectedId assignments on row load find their items.
            await LoadComboBoxDataGrid_cbStationId();
            // Awaited only after the location lookup has finished.
            await LoadComboBoxDataGrid_cbDepartmentId();
            // This same query object is the grid's row source, passed through SetMappingGrid to
            // SetGridColumns.
            IQueryable<Instrument> instruments = _instrumentService.GetAllEntities();

            // The query fetched above is captured here and bound to the grid later, when
            // OnQueryBuilt fires in SetGridColumns.
            LoadGrid<Instrument, InstrumentDTO>(query => query, editor => SetMappingGrid(editor, instruments), null, false, true);
            // The comment and test buttons' adorners show only while this form is active, so they
            // do not overlay other windows.
            Activated += new EventHandler(ShowButtons);
            // The handlers are attached only after the grid is set up, so activations before that
            // point do not change the adorners.
            Deactivate += new EventHandler(HideButtons);
        }

        /// <summary>
        /// GetAll runs on a pool thread. Everything after the await, including the lookup binding,
        /// runs on the UI thread.
        /// </summary>
        private async Task LoadComboBoxDataGrid_cbDepartmentId()
        {
            IQueryable<DepartmentDTO> departments = await Task.Run(() => _departmentService.GetAll());

            // Configured in the same way as the location lookup: the same resource keys for source
            // key, display member, value member and status caption, and the Code, Name and
            // ActiveDisplay columns.
            _cbDepartmentId.SetFormType(typeof(DataGridBindings)).BindList<DepartmentDTO>(lookup => lookup
                .SetSource(departments, null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(160931))
                .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn(department => department.Code, null, null, null, null)
                .AddColumn(department => department.Name, null, null, null, null)
                .AddColumn(department => department.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null));
            // Existing items are removed before reloading, so a repeated load does not duplicate
            // entries.
            _cbDepartmentId.Delete();
            // Awaited, so GridSetup does not move on until this lookup is filled.
            await _cbDepartmentId.LoadAsync();
        }

        /// <summary>
        /// Fills _cbLocationId with locations. It mirrors the department loader step for step.
        /// </summary>
        private async Task LoadComboBoxDataGrid_cbStationId()
        {
            IQueryable<LocationDTO> locations = await Task.Run(() => _locationService.GetAll());

            // SetSource and SetValueMember get the same key string, so SelectedId carries that
            // member's value. BindValue and FuncGetRecord store it in Instrument.LocationId.
            _cbLocationId.SetFormType(typeof(DataGridBindings)).BindList<LocationDTO>(lookup => lookup
                .SetSource(locations, null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(160931))
                .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn(location => location.Code, null, null, null, null)
                .AddColumn(location => location.Name, null, null, null, null)
                .AddColumn(location => location.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null));
            // Clears earlier items before reloading, as the department loader does.
            _cbLocationId.Delete();
            await _cbLocationId.LoadAsync();
        }

        /// <summary>
        /// Registers the editor's callbacks. On row load it calls FuncSelectedRowValues, on save
        /// FuncGetRecord, on clear ClearRecord, on validation ValidateRecord, and once the query is
        /// built SetGridColumns. Methodology and FileId have no BindValue entry, so only those two
        /// callbacks move them between the controls and the entity.
        /// </summary>
        private void SetMappingGrid(EntityEditor<Instrument, InstrumentDTO> editor, IQueryable<Instrument> instruments)
        {
            // The code box is a header control and is bound twice: once as the record's key
            // control and once as a value.
            editor.AddHeaderControls(new Control[] { _txtCode })
                .AddToolbarControls(new Control[] { _txtQuantityResult, _txtComments })
                .OnDtoLoaded(new Action<Instrument>(FuncSelectedRowValues))
                .AddRowAction(new Action<Instrument, bool>(FuncGetRecord))
                .AddEventHandler(new Action<object, EventArgs>(ClearRecord), true)
                .OnResultLoaded(new Action<ValidationState>(ValidateRecord))
                .BindControl(instrument => instrument.Code, _txtCode, "", false, "", false, false)
                .BindValue(instrument => instrument.Code, _txtCode, textEdit => textEdit.Text)
                .BindValue(instrument => instrument.Name, _txtName, textEdit => textEdit.Text)
                .BindValue(instrument => instrument.Model, _txtModel, textEdit => textEdit.Text)
                .BindValue(instrument => instrument.SerialNumber, _txtSerialNumber, textEdit => textEdit.Text)
                .BindValue(instrument => instrument.LocationId, _cbLocationId, lookup => lookup.SelectedId)
                .BindValue(instrument => instrument.DepartmentId, _cbDepartmentId, lookup => lookup.SelectedId)
                .OnQueryBuilt(grid => SetGridColumns(grid, instruments));
        }

        /// <summary>
        /// The grid shows three columns: Code (sized to its displayed cells), Name and
        /// StatusFormatted, the last two with resource captions. Detail fields such as Model and
        /// SerialNumber appear only in the header controls.
        /// </summary>
        private void SetGridColumns(EntityGrid<Instrument, InstrumentDTO> grid, IQueryable<Instrument> instruments)
        {
            // Rows come from the query captured in GridSetup through the service's projection.
            // Multi-select lets several instruments be selected at once.
            grid.BindRows(instruments, _instrumentService.GridProjection, LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.FeedBack)
                .WithMultiSelect(true)
                .ConfigureColumn(dto => dto.Code, column => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn(dto => dto.Name, column => column.WithCaption(ResourceStrings.GetString2(160931)), null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn(dto => dto.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false);
        }

        #region Function Row
        /// <summary>
        /// Comments are cleared before adding, so the previous row's comment never carries over.
        /// </summary>
        private void FuncSelectedRowValues(Instrument currentRow)
        {
            // Called by the editor when a row's entity loads. It fills every header control from
            // that entity.
            _txtCode.Text = currentRow.Code;
            _txtName.Text = currentRow.Name;
            // This works only if the lookup already holds the item with this id. GridSetup fills
            // both lookups before it builds the grid.
            _cbLocationId.SelectedId = currentRow.LocationId;
            _cbDepartmentId.SelectedId = currentRow.DepartmentId;
            _txtComments.ClearComments();
            _txtComments.AddComment(currentRow.Description);
            _txtComments.RefreshBadge();
            // The count is fetched off the UI thread while the rest of the row fills in. The
            // continuation runs on a pool thread, so UpdateTestCount must marshal any control
            // access.
            GetQuantyTest(currentRow.Id).ContinueWith(new Action<Task<int>>(UpdateTestCount));
            // These assignments run while the test count is still being fetched.
            _txtMethodology.Text = currentRow.Methodology;
            // Filled even when the FileId panel is hidden, so FuncGetRecord writes the same value
            // back.
            _txtFileId.Text = currentRow.FileId;
            _txtModel.Text = currentRow.Model;
            _txtSerialNumber.Text = currentRow.SerialNumber;
        }

        /// <summary>
        /// Called by the editor for the row being saved. It overwrites each listed field with the
        /// current control value, so an emptied text box saves an empty string.
        /// </summary>
        private void FuncGetRecord(Instrument currentRow, bool isInsert)
        {
            // Comments are not copied here. They are saved on their own through UpdateComments
            // when the comment button saves.
            currentRow.Code = _txtCode.Text;
            currentRow.Name = _txtName.Text;
            currentRow.Methodology = _txtMethodology.Text;
            currentRow.Model = _txtModel.Text;
            currentRow.SerialNumber = _txtSerialNumber.Text;
            currentRow.FileId = _txtFileId.Text;
            currentRow.DepartmentId = _cbDepartmentId.SelectedId;
            currentRow.LocationId = _cbLocationId.SelectedId;
        }

        /// <summary>
        /// Location and department use CancelEdit rather than a cleared value. The test badge is
        /// reset to zero here.
        /// </summary>
        private void ClearRecord(object sender, EventArgs e)
        {
            // Called through the handler registered in SetMappingGrid, so the editor triggers it
            // when a new or blank record is needed.
            _txtCode.Clear();
            _txtName.Clear();
            _txtComments.ClearComments();
            _txtSerialNumber.Clear();
            _txtModel.Clear();
            _txtMethodology.Text = string.Empty;
            _txtFileId.Clear();
            _cbLocationId.CancelEdit();
            _cbDepartmentId.CancelEdit();
            // The badge is reset here so a cleared record shows no tests.
            _txtQuantityResult.SelectedAmount = 0;
        }

        /// <summary>
        /// Called by the editor after it gathers a result. It only ever sets HasErrors to true, so
        /// errors flagged elsewhere in the same state are kept.
        /// </summary>
        private void ValidateRecord(ValidationState state)
        {
            // Both fields are checked without returning early, so every missing required field is
            // flagged in one pass.
            if (string.IsNullOrWhiteSpace(_txtCode.Text))
            {
                // Whitespace counts as missing: a code of three spaces is flagged. The icon sits
                // top-left here and middle-right for the name.
                SetFieldError(_txtCode, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.TopLeft);
                state.HasErrors = true;
            }
            if (string.IsNullOrWhiteSpace(_txtName.Text))
            {
                SetFieldError(_txtName, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }
        }

        /// <summary>
        /// async void runs on the UI thread up to the await. The comment text is read before the
        /// Task.Run, so the background call never touches the control. The splash locks the form
        /// until the update returns.
        /// </summary>
        private async void _txtComments_AfterSave(object sender, EventArgs e)
        {
            // With no row selected there is no instrument to save against, so nothing is written.
            if (!SelectedId.HasValue)
            {
                // Returns before the splash is shown, so an unselected form is never locked.
                return;
            }

            // Shown before the save and locks the parent form until CloseSplash.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, true, ParentFormState.Locked);
            // Read on the UI thread, before the background call.
            string comment = _txtComments.GetSelectionKey();
            await Task.Run(() => _instrumentService.UpdateComments(SelectedId.Value, comment));
            // Runs after the await, back on the UI thread.
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Runs on the UI thread before the comment editor opens. GetCommentById is called
        /// synchronously, so the form waits for it.
        /// </summary>
        private void _txtComments_BeforeSave(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue)
            {
                return;
            }

            // Before an edit, the locally shown comment is replaced by the stored one, so the user
            // edits the current saved text.
            string _objText = _instrumentService.GetCommentById(SelectedId.Value);
            _txtComments.ClearComments();
            _txtComments.AddComment(_objText);
            _txtComments.RefreshBadge();
        }
        #endregion

        /// <summary>
        /// Activated handler attached in GridSetup. It shows the comment adorner and the quantity
        /// badge.
        /// </summary>
        private void ShowButtons(object sender, EventArgs e)
        {
            _txtComments.SetAdornerVisible(true);
            _txtQuantityResult.ShowUIManager(true);
        }

        /// <summary>
        /// Deactivate handler. It reverses ShowButtons on both controls.
        /// </summary>
        private void HideButtons(object sender, EventArgs e)
        {
            _txtComments.SetAdornerVisible(false);
            _txtQuantityResult.ShowUIManager(false);
        }

        /// <summary>
        /// Hooked to the quantity button in InitializeComponent. The radio group starts with
        /// EditValue 1, so by default index 0 is selected and FileFromComputer runs.
        /// </summary>
        private void _txtQuantityResult_ButtonClicked(object sender, EventArgs e)
        {
            // The index is the item's position, not its value: index 0 is the item with value 1,
            // index 1 the item with value 2. With no item selected the index is -1 and nothing
            // happens.
            switch (_cboVersionToLoad.SelectedIndex)
            {
                // First radio item: the dialog is sorted by SortTestsByCode.
                case 0:
                    FileFromComputer();
                    break;
                // Second radio item: the dialog is sorted by SortTestsByFilter.
                case 1:
                    ManualFillingForm();
                    break;
            }
        }

        /// <summary>
        /// Opens the test-relation dialog for the selected instrument and, on OK, saves the chosen
        /// tests and updates the badge.
        /// </summary>
        private void FileFromComputer()
        {
            if (!SelectedId.HasValue)
            {
                return;
            }

            // Locks the form while the dialog object is constructed.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(244979), false, false, ParentFormState.Locked);
            RelationDialog dialog = new RelationDialog();
            // The splash covers only the dialog's construction and closes before the dialog is
            // shown.
            SplashHelper.CloseSplash(true);

            // ListIds holds the tests already linked, so the dialog opens with them preselected.
            var entityDTO = new TestInstrumentRelation
            {
                Id = SelectedId.Value,
                ListIds = _instrumentService.GetTestIds(SelectedId.Value).ToList()
            };

            // Sets up the dialog with the relation, a resource caption and the sort callback. The
            // returned engine is read only after the dialog closes with OK.
            IRelationEngine engine = dialog.ShowBrowserForSource<TestInstrumentDTO, TestDetailsForm>(entityDTO, ResourceStrings.GetString2(18281), SortTestsByCode, false);

            // Shown modally with this form as owner. Any result other than OK skips the save.
            if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Locked);

                // Materialized once, so the saved list, Any and Count all use the same set of
                // tests.
                var entitie = engine.GetAll<TestInstrumentDTO>().ToArray();
                // The dialog's full result replaces the instrument's links. Cancelling the dialog
                // leaves the links and badge untouched.
                _instrumentService.UpdateTestInstrument(SelectedId.Value, entitie);

                // An empty result hides the badge rather than showing zero. SelectedAmount keeps
                // its old value.
                if (entitie.Any())
                {
                    _txtQuantityResult.ShowUIManager(true);
                    // With 3 tests chosen, the badge is shown and reads 3.
                    _txtQuantityResult.SelectedAmount = entitie.Count();
                }
                else
                {
                    _txtQuantityResult.ShowUIManager(false);
                }

                // Closes the second splash, which was opened only on the OK path.
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Same flow as FileFromComputer: the same guard, splash, relation object, dialog, save and
        /// badge update. The only difference is that the dialog uses the filter and grouping sort.
        /// </summary>
        private void ManualFillingForm()
        {
            if (!SelectedId.HasValue)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(244979), false, false, ParentFormState.Locked);
            RelationDialog dialog = new RelationDialog();
            SplashHelper.CloseSplash(true);

            var entityDTO = new TestInstrumentRelation
            {
                Id = SelectedId.Value,
                ListIds = _instrumentService.GetTestIds(SelectedId.Value).ToList()
            };

            // Differs from FileFromComputer only in the sort callback passed to the dialog.
            IRelationEngine engine = dialog.ShowBrowserForSource<TestInstrumentDTO, TestDetailsForm>(entityDTO, ResourceStrings.GetString2(18281), SortTestsByFilter, false);

            if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Locked);

                var entitie = engine.GetAll<TestInstrumentDTO>().ToArray();
                // Replaces the links with the dialog's full result, as in FileFromComputer.
                _instrumentService.UpdateTestInstrument(SelectedId.Value, entitie);

                // An empty result hides the badge and leaves SelectedAmount unchanged.
                if (entitie.Any())
                {
                    _txtQuantityResult.ShowUIManager(true);
                    _txtQuantityResult.SelectedAmount = entitie.Count();
                }
                else
                {
                    _txtQuantityResult.ShowUIManager(false);
                }

                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// The lambda captures instrumentId, so the count belongs to the row that was loaded when
        /// this was called, even if the selection changes before it finishes.
        /// </summary>
        private Task<int> GetQuantyTest(int instrumentId)
        {
            // GetTestCount runs on a pool thread, not the UI thread.
            return Task.Run(() => _instrumentService.GetTestCount(instrumentId));
        }

        /// <summary>
        /// countTask.Result rethrows the fetch's failure as an AggregateException. A count of zero
        /// hides the badge and resets it to zero.
        /// </summary>
        private void UpdateTestCount(Task<int> countTask)
        {
            // ContinueWith runs only after the task has finished, so Result does not wait here.
            int count = countTask.Result;
            // ShowUIManager touches the control, so it is sent to the UI thread.
            InvokeOnUiThread3(() => _txtQuantityResult.ShowUIManager(count > 0));
            // A second, separate marshal. A count of 4 shows the badge and sets its amount to 4.
            InvokeOnUiThread3(() => _txtQuantityResult.SelectedAmount = count);
        }

        /// <summary>
        /// Both keys sort descending. ConfigureTestSort only breaks ties left by
        /// ConfigureTestColumns.
        /// </summary>
        private static void SortTestsByCode(IDtoQuery2<TestInstrumentDTO> query)
        {
            // Each configurator method acts as a sort key. The dialog sorts first by
            // ConfigureTestColumns and then by ConfigureTestSort.
            query.SortBy(ConfigureTestColumns, ColumnSortOrder.Descending)
                .ThenSortBy(ConfigureTestSort, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Same shape as SortTestsByCode, but uses the filter and grouping column sets.
        /// </summary>
        private static void SortTestsByFilter(IDtoQuery2<TestInstrumentDTO> query)
        {
            // Same shape as SortTestsByCode, with ConfigureTestFilter as the first key and
            // ConfigureTestGrouping as the second.
            query.SortBy(ConfigureTestFilter, ColumnSortOrder.Descending)
                .ThenSortBy(ConfigureTestGrouping, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Three editable columns: test code, name and short name, all with Priority2.None.
        /// </summary>
        private static void ConfigureTestColumns(GridColumnConfigurator<TestInstrumentDTO> columns)
        {
            columns
                .AddEditableColumn(test => test.TestCode, column => column.WithCaption(ResourceStrings.GetString2(403218)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(test => test.TestName, column => column.WithCaption(ResourceStrings.GetString2(160931)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(test => test.TestShortName, column => column.WithCaption(ResourceStrings.GetString2(251262)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// Five columns. InstrumentCode has Priority2.Normal, and Order and Result have
        /// Priority2.Critical. The first two columns are the same as in ConfigureTestColumns.
        /// </summary>
        private static void ConfigureTestSort(GridColumnConfigurator<TestInstrumentDTO> columns)
        {
            columns
                .AddEditableColumn(test => test.TestCode, column => column.WithCaption(ResourceStrings.GetString2(403218)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(test => test.TestName, column => column.WithCaption(ResourceStrings.GetString2(160931)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(test => test.InstrumentCode, column => column.WithCaption(ResourceStrings.GetString2(403245)), null, null, null, null, false, Priority2.Normal, null, null, null, null, false)
                .AddEditableColumn(test => test.Order, column => column.WithCaption(ResourceStrings.GetString2(128339)), null, null, null, null, false, Priority2.Critical, null, null, null, null, false)
                .AddEditableColumn(test => test.Result, column => column.WithCaption(ResourceStrings.GetString2(6419)), null, null, null, null, false, Priority2.Critical, null, null, null, null, false);
        }

        /// <summary>
        /// Defines the same three columns and captions as ConfigureTestColumns, so the two sort
        /// callbacks differ only in their second key.
        /// </summary>
        private static void ConfigureTestFilter(GridColumnConfigurator<TestInstrumentDTO> columns)
        {
            columns
                .AddEditableColumn(test => test.TestCode, column => column.WithCaption(ResourceStrings.GetString2(403218)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(test => test.TestName, column => column.WithCaption(ResourceStrings.GetString2(160931)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(test => test.TestShortName, column => column.WithCaption(ResourceStrings.GetString2(251262)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// Test code and name, plus the Sort column with Priority2.High.
        /// </summary>
        private static void ConfigureTestGrouping(GridColumnConfigurator<TestInstrumentDTO> columns)
        {
            columns
                .AddEditableColumn(test => test.TestCode, column => column.WithCaption(ResourceStrings.GetString2(403218)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(test => test.TestName, column => column.WithCaption(ResourceStrings.GetString2(160931)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(test => test.Sort, column => column.WithCaption(ResourceStrings.GetString2(175591)), null, null, null, null, false, Priority2.High, null, null, null, null, false);
        }

        /// <summary>
        /// Builds the layout. Each BeginInit and SuspendLayout at the top is matched by an EndInit
        /// and ResumeLayout at the end. It sets starting states that the code relies on: the
        /// comment and quantity buttons are disabled, the text boxes use upper casing, and the
        /// radio group defaults to value 1.
        /// </summary>
        private void InitializeComponent()
        {
            this._lblVersionToLoad = new LabeledStatusBox();
            this._lblScanner = new LabeledStatusBox();
            this._lblModel = new DevExpress.XtraEditors.LabelControl();
            this._lblSerialNumber = new DevExpress.XtraEditors.LabelControl();
            this._txtCode = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this._txtName = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this._txtModel = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this._txtSerialNumber = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this._lblDepartment = new DevExpress.XtraEditors.LabelControl();
            this._lblLocation = new DevExpress.XtraEditors.LabelControl();
            this._txtQuantityResult = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this._txtMethodology = new DevExpress.XtraEditors.MemoEdit();
            this._lblMethodology = new DevExpress.XtraEditors.LabelControl();
            this._cboVersionToLoad = new DevExpress.XtraEditors.RadioGroup();
            this._cbLocationId = new SearchLookUpControl();
            this._cbDepartmentId = new SearchLookUpControl();
            this._txtComments = new CommentButton();
            this._txtFileId = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this._lblFileId = new DevExpress.XtraEditors.LabelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).BeginInit();
            this.rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).BeginInit();
            this.toolbarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).BeginInit();
            this.statusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._txtCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._txtModel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._txtSerialNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._txtMethodology.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._cboVersionToLoad.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._txtFileId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.panelControl3);
            this.topPanel.Controls.Add(this._lblFileId);
            this.topPanel.Controls.Add(this._txtComments);
            this.topPanel.Controls.Add(this._cbDepartmentId);
            this.topPanel.Controls.Add(this._cbLocationId);
            this.topPanel.Controls.Add(this._cboVersionToLoad);
            this.topPanel.Controls.Add(this._lblMethodology);
            this.topPanel.Controls.Add(this._txtQuantityResult);
            this.topPanel.Controls.Add(this._lblLocation);
            this.topPanel.Controls.Add(this._lblDepartment);
            this.topPanel.Controls.Add(this._txtSerialNumber);
            this.topPanel.Controls.Add(this._txtModel);
            this.topPanel.Controls.Add(this._txtName);
            this.topPanel.Controls.Add(this._txtCode);
            this.topPanel.Controls.Add(this._lblSerialNumber);
            this.topPanel.Controls.Add(this._lblModel);
            this.topPanel.Controls.Add(this._lblScanner);
            this.topPanel.Controls.Add(this._lblVersionToLoad);
            this.topPanel.Size = new System.Drawing.Size(795, 275);
            this.topPanel.Controls.SetChildIndex(this._lblVersionToLoad, 0);
            this.topPanel.Controls.SetChildIndex(this._lblScanner, 0);
            this.topPanel.Controls.SetChildIndex(this._lblModel, 0);
            this.topPanel.Controls.SetChildIndex(this._lblSerialNumber, 0);
            this.topPanel.Controls.SetChildIndex(this._txtCode, 0);
            this.topPanel.Controls.SetChildIndex(this._txtName, 0);
            this.topPanel.Controls.SetChildIndex(this._txtModel, 0);
            this.topPanel.Controls.SetChildIndex(this._txtSerialNumber, 0);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this._lblDepartment, 0);
            this.topPanel.Controls.SetChildIndex(this._lblLocation, 0);
            this.topPanel.Controls.SetChildIndex(this._txtQuantityResult, 0);
            this.topPanel.Controls.SetChildIndex(this._lblMethodology, 0);
            this.topPanel.Controls.SetChildIndex(this._cboVersionToLoad, 0);
            this.topPanel.Controls.SetChildIndex(this._cbLocationId, 0);
            this.topPanel.Controls.SetChildIndex(this._cbDepartmentId, 0);
            this.topPanel.Controls.SetChildIndex(this._txtComments, 0);
            this.topPanel.Controls.SetChildIndex(this._lblFileId, 0);
            this.topPanel.Controls.SetChildIndex(this.panelControl3, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 279);
            this.gridPanel.Size = new System.Drawing.Size(795, 327);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(716, 0);
            this.rightPanel.Size = new System.Drawing.Size(79, 275);
            // 
            // statusPanel
            // 
            this.statusPanel.Size = new System.Drawing.Size(79, 122);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new System.Drawing.Size(795, 323);
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(795, 4);
            // 
            // _lblVersionToLoad
            // 
            this._lblVersionToLoad.Appearance.FontSizeDelta = 1;
            this._lblVersionToLoad.Appearance.Options.UseFont = true;
            this._lblVersionToLoad.LabelText = ResourceStrings.GetString2(160893);
            this._lblVersionToLoad.Location = new System.Drawing.Point(15, 17);
            this._lblVersionToLoad.Name = ResourceStrings.GetString2(158997);
            this._lblVersionToLoad.BadgeVisible = true;
            this._lblVersionToLoad.Size = new System.Drawing.Size(52, 22);
            this._lblVersionToLoad.TabIndex = 25;
            this._lblVersionToLoad.TabStop = false;
            // 
            // _lblScanner
            // 
            this._lblScanner.Appearance.FontSizeDelta = 1;
            this._lblScanner.Appearance.Options.UseFont = true;
            this._lblScanner.LabelText = ResourceStrings.GetString2(160931);
            this._lblScanner.Location = new System.Drawing.Point(301, 17);
            this._lblScanner.Name = ResourceStrings.GetString2(158894);
            this._lblScanner.BadgeVisible = true;
            this._lblScanner.Size = new System.Drawing.Size(78, 24);
            this._lblScanner.TabIndex = 26;
            this._lblScanner.TabStop = false;
            // 
            // _lblModel
            // 
            _lblModel.Appearance.FontSizeDelta = 1;
            _lblModel.Appearance.Options.UseFont = true;
            this._lblModel.Location = new System.Drawing.Point(15, 42);
            this._lblModel.Name = ResourceStrings.GetString2(160096);
            this._lblModel.Size = new System.Drawing.Size(32, 14);
            this._lblModel.TabIndex = 27;
            this._lblModel.Text = ResourceStrings.GetString2(291654);
            // 
            // _lblSerialNumber
            // 
            _lblSerialNumber.Appearance.FontSizeDelta = 1;
            _lblSerialNumber.Appearance.Options.UseFont = true;
            this._lblSerialNumber.Location = new System.Drawing.Point(301, 42);
            this._lblSerialNumber.Name = ResourceStrings.GetString2(160634);
            this._lblSerialNumber.Size = new System.Drawing.Size(75, 14);
            this._lblSerialNumber.TabIndex = 28;
            this._lblSerialNumber.Text = ResourceStrings.GetString2(291665);
            // 
            // _txtCode
            // 
            this._txtCode.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this._txtCode.Location = new System.Drawing.Point(104, 14);
            this._txtCode.Name = ResourceStrings.GetString2(183360);
            this._txtCode.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this._txtCode.SaveLiteral = true;
            this._txtCode.Size = new System.Drawing.Size(180, 20);
            this._txtCode.TabIndex = 0;
            // 
            // _txtName
            // 
            this._txtName.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this._txtName.Location = new System.Drawing.Point(385, 14);
            this._txtName.Name = ResourceStrings.GetString2(163924);
            this._txtName.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this._txtName.SaveLiteral = true;
            this._txtName.Size = new System.Drawing.Size(180, 20);
            this._txtName.TabIndex = 5;
            // 
            // _txtModel
            // 
            this._txtModel.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this._txtModel.Location = new System.Drawing.Point(104, 40);
            this._txtModel.Name = ResourceStrings.GetString2(291692);
            this._txtModel.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this._txtModel.SaveLiteral = true;
            this._txtModel.Size = new System.Drawing.Size(180, 20);
            this._txtModel.TabIndex = 1;
            // 
            // _txtSerialNumber
            // 
            this._txtSerialNumber.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this._txtSerialNumber.Location = new System.Drawing.Point(385, 40);
            this._txtSerialNumber.Name = ResourceStrings.GetString2(291709);
            this._txtSerialNumber.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this._txtSerialNumber.SaveLiteral = true;
            this._txtSerialNumber.Size = new System.Drawing.Size(180, 20);
            this._txtSerialNumber.TabIndex = 6;
            // 
            // _lblDepartment
            // 
            _lblDepartment.Appearance.FontSizeDelta = 1;
            _lblDepartment.Appearance.Options.UseFont = true;
            this._lblDepartment.Location = new System.Drawing.Point(301, 69);
            this._lblDepartment.Name = ResourceStrings.GetString2(187994);
            this._lblDepartment.Size = new System.Drawing.Size(66, 14);
            this._lblDepartment.TabIndex = 47;
            this._lblDepartment.Text = ResourceStrings.GetString2(285997);
            // 
            // _lblLocation
            // 
            _lblLocation.Appearance.FontSizeDelta = 1;
            _lblLocation.Appearance.Options.UseFont = true;
            this._lblLocation.Location = new System.Drawing.Point(15, 69);
            this._lblLocation.Name = ResourceStrings.GetString2(193332);
            this._lblLocation.Size = new System.Drawing.Size(46, 14);
            this._lblLocation.TabIndex = 49;
            this._lblLocation.Text = ResourceStrings.GetString2(285918);
            // 
            // _txtQuantityResult
            // 
            this._txtQuantityResult.ButtonText = ResourceStrings.GetString2(128173);
            this._txtQuantityResult.Enabled = false;
            this._txtQuantityResult.Location = new System.Drawing.Point(589, 13);
            this._txtQuantityResult.Name = ResourceStrings.GetString2(245080);
            this._txtQuantityResult.SelectedAmount = 0;
            this._txtQuantityResult.Size = new System.Drawing.Size(118, 28);
            this._txtQuantityResult.TabIndex = 8;
            this._txtQuantityResult.TotalAmount = 0;
            this._txtQuantityResult._buttonClickedEvent += new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(this._txtQuantityResult_ButtonClicked);
            // 
            // _txtMethodology
            // 
            this._txtMethodology.Dock = System.Windows.Forms.DockStyle.Fill;
            this._txtMethodology.Location = new System.Drawing.Point(0, 0);
            this._txtMethodology.Name = ResourceStrings.GetString2(291740);
            _txtMethodology.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this._txtMethodology.Size = new System.Drawing.Size(461, 112);
            this._txtMethodology.TabIndex = 0;
            // 
            // _lblMethodology
            // 
            _lblMethodology.Appearance.FontSizeDelta = 1;
            _lblMethodology.Appearance.Options.UseFont = true;
            this._lblMethodology.Location = new System.Drawing.Point(15, 97);
            this._lblMethodology.Name = ResourceStrings.GetString2(159249);
            this._lblMethodology.Size = new System.Drawing.Size(71, 14);
            this._lblMethodology.TabIndex = 53;
            this._lblMethodology.Text = ResourceStrings.GetString2(291769);
            // 
            // _cboVersionToLoad
            // 
            this._cboVersionToLoad.EditValue = ((short)(1));
            this._cboVersionToLoad.Location = new System.Drawing.Point(104, 242);
            this._cboVersionToLoad.Name = ResourceStrings.GetString2(291792);
            _cboVersionToLoad.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this._cboVersionToLoad.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem((short)(1), ResourceStrings.GetString2(291825)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem((short)(2), ResourceStrings.GetString2(291856))});
            this._cboVersionToLoad.Size = new System.Drawing.Size(374, 30);
            this._cboVersionToLoad.TabIndex = 4;
            // 
            // _cbLocationId
            // 
            this._cbLocationId.DesignTimeElementType = null;
            this._cbLocationId.SelectedId = null;
            this._cbLocationId.IgnoredOnSearch = false;
            this._cbLocationId.Location = new System.Drawing.Point(104, 66);
            this._cbLocationId.MaximumSize = new System.Drawing.Size(1000, 24);
            this._cbLocationId.MinimumSize = new System.Drawing.Size(100, 24);
            this._cbLocationId.Name = ResourceStrings.GetString2(285935);
            this._cbLocationId.Size = new System.Drawing.Size(180, 24);
            this._cbLocationId.TabIndex = 2;
            this._cbLocationId.ToolTipText = "";
            // 
            // _cbDepartmentId
            // 
            this._cbDepartmentId.DesignTimeElementType = null;
            this._cbDepartmentId.SelectedId = null;
            this._cbDepartmentId.IgnoredOnSearch = false;
            this._cbDepartmentId.Location = new System.Drawing.Point(385, 66);
            this._cbDepartmentId.MaximumSize = new System.Drawing.Size(1000, 24);
            this._cbDepartmentId.MinimumSize = new System.Drawing.Size(100, 24);
            this._cbDepartmentId.Name = ResourceStrings.GetString2(285964);
            this._cbDepartmentId.Size = new System.Drawing.Size(180, 24);
            this._cbDepartmentId.TabIndex = 7;
            this._cbDepartmentId.ToolTipText = "";
            // 
            // _txtComments
            // 
            this._txtComments.ButtonText = ResourceStrings.GetString2(105570);
            this._txtComments.Enabled = false;
            this._txtComments.Location = new System.Drawing.Point(589, 47);
            this._txtComments.Name = ResourceStrings.GetString2(245051);
            this._txtComments.Size = new System.Drawing.Size(118, 23);
            this._txtComments.TabIndex = 10;
            // 
            // _txtFileId
            // 
            this._txtFileId.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._txtFileId.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this._txtFileId.Location = new System.Drawing.Point(0, 12);
            this._txtFileId.Name = ResourceStrings.GetString2(291895);
            this._txtFileId.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this._txtFileId.SaveLiteral = true;
            this._txtFileId.Size = new System.Drawing.Size(461, 20);
            this._txtFileId.TabIndex = 0;
            // 
            // _lblFileId
            // 
            _lblFileId.Appearance.FontSizeDelta = 1;
            _lblFileId.Appearance.Options.UseFont = true;
            this._lblFileId.Location = new System.Drawing.Point(21, 224);
            this._lblFileId.Name = ResourceStrings.GetString2(291910);
            this._lblFileId.Size = new System.Drawing.Size(65, 14);
            this._lblFileId.TabIndex = 55;
            this._lblFileId.Text = ResourceStrings.GetString2(291925);
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.panelControl4);
            this.panelControl3.Controls.Add(this.panelControl2);
            this.panelControl3.Location = new System.Drawing.Point(104, 97);
            this.panelControl3.Name = ResourceStrings.GetString2(291948);
            this.panelControl3.Size = new System.Drawing.Size(461, 144);
            this.panelControl3.TabIndex = 3;
            // 
            // panelControl4
            // 
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this._txtMethodology);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl4.Location = new System.Drawing.Point(0, 0);
            this.panelControl4.Name = ResourceStrings.GetString2(291977);
            this.panelControl4.Size = new System.Drawing.Size(461, 112);
            this.panelControl4.TabIndex = 0;
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this._txtFileId);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl2.Location = new System.Drawing.Point(0, 112);
            this.panelControl2.Name = ResourceStrings.GetString2(291992);
            this.panelControl2.Size = new System.Drawing.Size(461, 32);
            this.panelControl2.TabIndex = 1;
            // 
            // InstrumentEditForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(795, 606);
            this.MaximumSize = new System.Drawing.Size(829, 3000);
            this.MinimumSize = new System.Drawing.Size(829, 668);
            this.Name = ResourceStrings.GetString2(292011);
            this.Text = ResourceStrings.GetString2(292054);
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).EndInit();
            this.rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).EndInit();
            this.toolbarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).EndInit();
            this.statusPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._txtCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._txtModel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._txtSerialNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._txtMethodology.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._cboVersionToLoad.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._txtFileId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Disposed in Dispose through a null-conditional call.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit _txtSerialNumber;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit _txtModel;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit _txtName;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit _txtCode;
        private DevExpress.XtraEditors.LabelControl _lblSerialNumber;
        private DevExpress.XtraEditors.LabelControl _lblModel;
        private LabeledStatusBox _lblScanner;
        private LabeledStatusBox _lblVersionToLoad;
        private DevExpress.XtraEditors.LabelControl _lblLocation;
        private DevExpress.XtraEditors.LabelControl _lblDepartment;
        /// <summary>
        /// The quantity button. Its badge shows the linked-test count, and clicking it opens the
        /// relation dialog.
        /// </summary>
        private LIS.Express.Controls.Button.ExpressQuantityButton _txtQuantityResult;
        private DevExpress.XtraEditors.MemoEdit _txtMethodology;
        private DevExpress.XtraEditors.LabelControl _lblMethodology;
        /// <summary>
        /// The radio group with items valued 1 and 2. Its selected index chooses the dialog's sort.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup _cboVersionToLoad;
        private SearchLookUpControl _cbDepartmentId;
        private SearchLookUpControl _cbLocationId;
        /// <summary>
        /// The comment button. Its text is saved through the service, not the grid editor.
        /// </summary>
        private CommentButton _txtComments;
        /// <summary>
        /// Placed inside panelControl2, which is hidden for non-administrators.
        /// </summary>
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit _txtFileId;
        private DevExpress.XtraEditors.LabelControl _lblFileId;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        /// <summary>
        /// Docked at the bottom of panelControl3, under the methodology memo. ApplyFileIdVisibility
        /// toggles its visibility.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelControl2;
    }
}
