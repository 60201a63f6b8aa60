/*
 * Lists zip codes in a grid with their city, state, country and active status, and edits one code
 * through a text box, a state lookup, a city lookup and a type combo. The constructor builds the
 * controls and creates three services, then starts CreateGrid, which loads states and cities
 * before binding the grid. Picking a state raises ValueChanged, which enables the city lookup and
 * reloads it with that state's cities. The handlers given to LoadGrid link the editors to the
 * grid. FillData copies a loaded ZipCode into the editors and ConfigureControls clears them.
 * Validations flags missing or malformed input, and AddValuesToObject writes the editors back into
 * the entity.
 */
using DevExpress.XtraEditors;
using LIS.Express.Controls;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Locations;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Locations;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.Abstractions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    /// <summary>
    /// The form's own fields are the three services and the editors that InitializeComponent
    /// builds. The grid, panels and error providers it lays out are inherited from GridForm.
    /// </summary>
    [Area(typeof(LocaleEntry30))]
    internal class ZipCodeForm : GridForm
    {
        private readonly ZipCodeService _zipCodeService;
        private readonly CityService _cityService;
        private readonly StateService _stateService;
        private IContainer? components;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit _txtZipCode;
        private LabeledStatusBox _lblState;
        private SearchLookUpControl _cmbState;
        private LabeledStatusBox _lblType;
        private SearchLookUpControl _cmbCity;
        private LabeledStatusBox _lblZip;
        private ComboBoxEdit _cmbType;
        private LabeledStatusBox _lblCity;

        /// <summary>
        /// InitializeComponent must run first because CreateGrid binds and fills the controls it
        /// creates. The services must also exist before CreateGrid queries them.
        /// </summary>
        public ZipCodeForm()
        {
            InitializeComponent();

            // Each of the three services comes from the same provider, and each instance belongs
            // to this form.
            _zipCodeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ZipCodeService>();
            _cityService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CityService>();
            _stateService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<StateService>();

            // CreateGrid is async void, so the constructor returns as soon as its first await
            // yields. The lookups and the grid fill in afterward, and an exception inside it does
            // not reach the constructor.
            CreateGrid();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // These services are created in the constructor and owned by this form, so they
                // are released with it.
                _zipCodeService?.Dispose();
                _cityService?.Dispose();
                _stateService?.Dispose();
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        private async void CreateGrid()
        {
            // The status text and the city, state and country names are projected in the query, so
            // the grid shows them without loading the entities.
            Func<IQueryable<ZipCode>, IQueryable<ZipCodeDTO>> projection = query => query.Select(entity => new ZipCodeDTO
            {
                Id = entity.Id,
                Code = entity.Code,
                CityName = entity.City.Name,
                StateName = entity.City.State.Name,
                CountryName = entity.City.State.Country.Name,
                Active = entity.Active,
                StatusFormatted = entity.Active ? "Active" : "Inactive"
            });

            // The grid is loaded only after the state and city lookups are filled on the UI thread,
            // so it is bound with both lookups already populated.
            await FillCountries();
            await FillCities(null);
            // GetAllEntities supplies the unfiltered zip code query. BindRows later pairs it with
            // the projection, so the rows are read as ZipCodeDTO.
            var zipCodesQuery = _zipCodeService.GetAllEntities();

            // The editors are bound to ZipCode members: Code to the text box, CityId to the city
            // lookup and City.StateId to the state lookup. Type takes the combo's SelectedIndex
            // cast to ZipCodeType. The five configured columns show the code, city, state, country
            // and status.
            this.LoadGrid<ZipCode, ZipCodeDTO>(query => query, editor => editor
                .AddHeaderControls(new Control[] { _txtZipCode })
                .OnDtoLoaded(FillData)
                .AddRowAction(AddValuesToObject)
                .AddEventHandler(ConfigureControls, true)
                .OnResultLoaded(Validations)
                .BindControl(x => x.Code, _txtZipCode, "", false, "", false, false)
                .BindValue(x => x.Code, _txtZipCode, control => control.Text)
                .BindValue<int?, SearchLookUpControl>(x => x.CityId, _cmbCity, control => control.SelectedId)
                .BindValue<int?, SearchLookUpControl>(x => x.City.StateId, _cmbState, control => control.SelectedId)
                .BindValue(x => x.Type, _cmbType, control => (ZipCodeType)control.SelectedIndex)
                .OnQueryBuilt(grid => grid
                    .BindRows(zipCodesQuery, projection, LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.FeedBack)
                    .WithMultiSelect(true)
                    .ConfigureColumn(x => x.Code, column => column.WithCaption("Zip Code").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(x => x.CityName, column => column.WithCaption("City"), null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(x => x.StateName, column => column.WithCaption("State"), null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(x => x.CountryName, column => column.WithCaption("Country"), null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(x => x.StatusFormatted, column => column.WithCaption("Status"), null, null, null, false, Priority2.None, null, false)), null, false, true);

            // This fills the type combo after the grid and its bindings are configured.
            ConfigureFilters();
        }

        /// <summary>
        /// This is called once, after LoadGrid. Calling it again would add the items a second time.
        /// </summary>
        private void ConfigureFilters()
        {
            var zipCodeTypes = Enum.GetValues(typeof(ZipCodeType)).Cast<ZipCodeType>();

            // Items are added in Enum.GetValues order, which is ascending by underlying value. The
            // item's index is therefore what FillData and AddValuesToObject use as the enum value.
            _cmbType.Properties.Items.AddRange(zipCodeTypes.Select(zipCodeType => new EnumItem(EnumHelper.ValueToString(zipCodeType, true), zipCodeType)).ToList());
        }

        /// <summary>
        /// The service call runs on a worker thread through Task.Run. The await resumes on the UI
        /// thread before the lookup is rebound, so the control is only touched from there.
        /// </summary>
        private async Task FillCities(int? stateId)
        {
            // A null stateId loads all cities. Otherwise only the cities of that state are loaded.
            var cities = await Task.Run(() => stateId is not null ? _cityService.GetCitiesByStateId(stateId.Value) : _cityService.GetAll());

            // The lookup is rebound on every call with the new list and shows name, state and
            // status. Active is bound but hidden from view and from column customization.
            _cmbCity.SetFormType(typeof(CityStateForm)).BindFeedback<CityDTO>(lookup => lookup
                .WithQuery(cities, null, "Id")
                .WithDisplayMember(ExpressionHelper.GetExpressionPath<CityDTO, string>(x => x.Name))
                .WithValueMember(ExpressionHelper.GetExpressionPath<CityDTO, int>(x => x.Id))
                .AddColumn(x => x.Name, null, null, null, null)
                .AddColumn(x => x.StateName, null, null, null, null)
                .AddColumn(x => x.Active, column => column.WithVisible(false).HideFromCustomization(), null, null, null)
                .AddColumn(x => x.StatusFormatted, column => column.WithCaption("Status"), null, null, null));
            _cmbCity.Delete();
        }

        private async Task FillCountries()
        {
            // The full list from GetAll is read off the UI thread, once per form.
            var states = await Task.Run(() => _stateService.GetAll());

            // The state lookup binds by the property-name strings "Name" and "Id", unlike the city
            // lookup's expression paths. Renaming those StateDTO members therefore does not update
            // these strings.
            _cmbState.RemoveSecondButton().BindList<StateDTO>(lookup => lookup
                .SetSource(states, null, "Id")
                .SetDisplayMember("Name")
                .SetValueMember("Id")
                .AddColumn(x => x.USPCode, null, null, null, null)
                .AddColumn(x => x.Name, column => column.WithCaption("State"), null, null, null)
                .AddColumn(x => x.Country, null, null, null, null)
                .AddColumn(x => x.ActiveDisplay, column => column.WithCaption("Status"), null, null, null));
            _cmbState.Delete();
            // The handler is attached on every call. FillCountries runs once, from CreateGrid.
            _cmbState.ValueChanged += async (sender, e) => await _cmbState_SelectedValueChanged();

            // LoadAsync is awaited, so CreateGrid goes on to FillCities only after the state
            // lookup has loaded.
            await _cmbState.LoadAsync();
        }

        /// <summary>
        /// SelectedIndex -1 leaves the type combo with no item. Validations then reports it as
        /// required until a type is picked.
        /// </summary>
        private void ConfigureControls(object sender, EventArgs e)
        {
            _txtZipCode.Clear();
            _cmbState.CancelEdit();
            _cmbCity.CancelEdit();
            // This resets the editors for a new entry. The city stays disabled until a state is
            // picked.
            _cmbCity.Enabled = false;
            _cmbType.SelectedIndex = -1;
        }

        /// <summary>
        /// Worked case: a ZipCode with CityId 12 whose city has StateId 3 sets the city lookup to
        /// 12 and then the state lookup to 3. zc.City must be loaded, since its StateId is read
        /// here.
        /// </summary>
        private void FillData(ZipCode zc)
        {
            _txtZipCode.Text = zc.Code;
            // The city is set before the state. Setting the state raises ValueChanged, which
            // reloads the city list for that state.
            _cmbCity.SelectedId = zc.CityId;
            _cmbState.SelectedId = zc.City.StateId;
            // This assumes ZipCodeType values run 0, 1, 2… without gaps, so that the enum value
            // matches its item index. For example, a type with value 2 selects the third item.
            _cmbType.SelectedIndex = (int)zc.Type;
        }

        /// <summary>
        /// Only Code, CityId and Type are written. The state is not stored on ZipCode; it comes
        /// from the chosen city's StateId.
        /// </summary>
        private void AddValuesToObject(ZipCode zc, bool isNew)
        {
            zc.Code = _txtZipCode.Text;
            // This requires a selected city. Validations only demands a city while the city lookup
            // is enabled, and it is enabled only once a state is chosen.
            zc.CityId = _cmbCity.SelectedId.Value;
            // This is the inverse of FillData. SelectedIndex -1, which ConfigureControls sets,
            // would cast to an undefined ZipCodeType, so the Type check in Validations must pass
            // first.
            zc.Type = (ZipCodeType)_cmbType.SelectedIndex;
        }

        /// <summary>
        /// No check returns early, so every failing field gets its error marker in one pass.
        /// HasErrors is only ever set to true here, never cleared.
        /// </summary>
        private void Validations(ValidationState validation)
        {
            // The pattern comes from a resource string, and the Regex is built again on each
            // validation.
            var regexZip = new Regex(ResourceStrings.GetString2(192518));

            if (string.IsNullOrEmpty(_txtZipCode.Text))
            {
                SetFieldError(_txtZipCode, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validation.HasErrors = true;
            }

            // State is required on its own. A selected state is also what enables the city check
            // below.
            if (_cmbState.SelectedId is null)
            {
                SetFieldError(_cmbState, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validation.HasErrors = true;
            }

            // A missing city is an error only while the lookup is enabled, meaning a state is
            // selected.
            if (_cmbCity.Enabled && _cmbCity.SelectedId is null)
            {
                SetFieldError(_cmbCity, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validation.HasErrors = true;
            }

            // SelectedItem is null while SelectedIndex is -1, which ConfigureControls sets. A new
            // entry therefore fails here until a type is chosen.
            if (_cmbType.SelectedItem is null)
            {
                SetFieldError(_cmbType, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validation.HasErrors = true;
            }

            // This runs even when the field is empty, so an empty code can get both the required
            // and the format error, and the later error is set last. Surrounding spaces are
            // ignored by the match.
            if (!regexZip.IsMatch(_txtZipCode.Text.Trim()))
            {
                SetFieldError(_txtZipCode, ReviewStage.Submitted, LIS.Properties.Resources.InvalidZipCodeFormatError, ErrorIconAlignment.MiddleRight);
                validation.HasErrors = true;
            }
        }

        /// <summary>
        /// Runs from the ValueChanged handler added in FillCountries and awaits FillCities, so the
        /// city lookup is rebound after each state change. For example, clearing the state disables
        /// the city lookup, cancels its edit and reloads every city.
        /// </summary>
        private async Task _cmbState_SelectedValueChanged()
        {
            var stateId = _cmbState.SelectedId;

            // The city lookup is usable only while a state is selected, so the city list always
            // follows the chosen state.
            _cmbCity.Enabled = stateId.HasValue;

            if (!stateId.HasValue)
            {
                _cmbCity.CancelEdit();

                // With no state, the list falls back to every city, as at startup.
                await FillCities(null);

                return;
            }

            await FillCities(stateId);
        }

        /// <summary>
        /// Places the editors on topPanel with tab order 0 for the upper-cased zip text, 1 for the
        /// state lookup, 2 for the city lookup and 3 for the type combo. The city lookup starts
        /// disabled. Layout of the inherited panels is suspended for these changes and resumed at
        /// the end.
        /// </summary>
        private void InitializeComponent()
        {
            _lblState = new LabeledStatusBox();
            _txtZipCode = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            _cmbState = new SearchLookUpControl();
            _lblZip = new LabeledStatusBox();
            _lblType = new LabeledStatusBox();
            _cmbCity = new SearchLookUpControl();
            _lblCity = new LabeledStatusBox();
            _cmbType = new ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)topPanel).BeginInit();
            topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridPanel).BeginInit();
            gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)rightPanel).BeginInit();
            rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)toolbarPanel).BeginInit();
            toolbarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)statusPanel).BeginInit();
            statusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_txtZipCode.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_cmbType.Properties).BeginInit();
            SuspendLayout();
            // 
            // topPanel
            // 
            topPanel.Controls.Add(_cmbType);
            topPanel.Controls.Add(_lblCity);
            topPanel.Controls.Add(_lblType);
            topPanel.Controls.Add(_cmbCity);
            topPanel.Controls.Add(_lblZip);
            topPanel.Controls.Add(_cmbState);
            topPanel.Controls.Add(_txtZipCode);
            topPanel.Controls.Add(_lblState);
            topPanel.Size = new Size(766, 275);
            topPanel.Controls.SetChildIndex(_lblState, 0);
            topPanel.Controls.SetChildIndex(_txtZipCode, 0);
            topPanel.Controls.SetChildIndex(rightPanel, 0);
            topPanel.Controls.SetChildIndex(_cmbState, 0);
            topPanel.Controls.SetChildIndex(_lblZip, 0);
            topPanel.Controls.SetChildIndex(_cmbCity, 0);
            topPanel.Controls.SetChildIndex(_lblType, 0);
            topPanel.Controls.SetChildIndex(_lblCity, 0);
            topPanel.Controls.SetChildIndex(_cmbType, 0);
            // 
            // gridPanel
            // 
            gridPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            gridPanel.Appearance.Options.UseBackColor = true;
            gridPanel.Appearance.Options.UseBorderColor = true;
            gridPanel.Location = new Point(0, 279);
            gridPanel.Size = new Size(766, 356);
            // 
            // rightPanel
            // 
            rightPanel.Location = new Point(687, 0);
            rightPanel.Size = new Size(79, 275);
            // 
            // toolbarPanel
            // 
            toolbarPanel.TabIndex = 0;
            // 
            // statusPanel
            // 
            statusPanel.Size = new Size(79, 104);
            // 
            // commandBar
            // 
            commandBar.Appearance.BackColor = SystemColors.ControlLightLight;
            commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            reportGrid.AutoSizeColumns = true;
            reportGrid.Size = new Size(766, 352);
            reportGrid.HeaderVisible = true;
            reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new Size(766, 4);
            // 
            // _lblState
            // 
            _lblState.Appearance.FontSizeDelta = 1;
            _lblState.Appearance.Options.UseFont = true;
            _lblState.LabelText = "State:*";
            _lblState.Location = new Point(15, 14);
            _lblState.Name = "_lblState";
            _lblState.BadgeVisible = true;
            _lblState.Size = new Size(68, 26);
            _lblState.TabIndex = 25;
            _lblState.TabStop = false;
            // 
            // _txtZipCode
            // 
            _txtZipCode.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            _txtZipCode.Location = new Point(89, 11);
            _txtZipCode.Name = "_txtZipCode";
            _txtZipCode.Properties.CharacterCasing = CharacterCasing.Upper;
            _txtZipCode.Size = new Size(228, 20);
            _txtZipCode.TabIndex = 0;
            // 
            // _cmbState
            // 
            _cmbState.DesignTimeElementType = null;
            _cmbState.SelectedId = null;
            _cmbState.IgnoredOnSearch = false;
            _cmbState.Location = new Point(421, 11);
            _cmbState.MaximumSize = new Size(1000, 24);
            _cmbState.MinimumSize = new Size(100, 24);
            _cmbState.Name = "_cmbState";
            _cmbState.Size = new Size(218, 24);
            _cmbState.TabIndex = 1;
            _cmbState.ToolTipText = "";
            // 
            // _lblZip
            // 
            _lblZip.Appearance.FontSizeDelta = 1;
            _lblZip.Appearance.Options.UseFont = true;
            _lblZip.LabelText = "State";
            _lblZip.Location = new Point(363, 14);
            _lblZip.Name = "_lblZip";
            _lblZip.BadgeVisible = true;
            _lblZip.Size = new Size(52, 26);
            _lblZip.TabIndex = 26;
            _lblZip.TabStop = false;
            // 
            // _lblType
            // 
            _lblType.Appearance.FontSizeDelta = 1;
            _lblType.Appearance.Options.UseFont = true;
            _lblType.LabelText = "City";
            _lblType.Location = new Point(13, 44);
            _lblType.Name = "_lblType";
            _lblType.BadgeVisible = true;
            _lblType.Size = new Size(42, 26);
            _lblType.TabIndex = 28;
            _lblType.TabStop = false;
            // 
            // _cmbCity
            // 
            _cmbCity.DesignTimeElementType = null;
            _cmbCity.SelectedId = null;
            _cmbCity.Enabled = false;
            _cmbCity.IgnoredOnSearch = false;
            _cmbCity.Location = new Point(89, 41);
            _cmbCity.MaximumSize = new Size(1000, 24);
            _cmbCity.MinimumSize = new Size(100, 24);
            _cmbCity.Name = "_cmbCity";
            _cmbCity.Size = new Size(228, 24);
            _cmbCity.TabIndex = 2;
            _cmbCity.ToolTipText = "";
            // 
            // _lblCity
            // 
            _lblCity.Appearance.FontSizeDelta = 1;
            _lblCity.Appearance.Options.UseFont = true;
            _lblCity.LabelText = "State:*";
            _lblCity.Location = new Point(363, 46);
            _lblCity.Name = "_lblCity";
            _lblCity.BadgeVisible = true;
            _lblCity.Size = new Size(50, 26);
            _lblCity.TabIndex = 29;
            _lblCity.TabStop = false;
            // 
            // _cmbType
            // 
            _cmbType.Location = new Point(421, 43);
            _cmbType.Name = "_cmbType";
            _cmbType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            _cmbType.Size = new Size(218, 20);
            _cmbType.TabIndex = 3;
            // 
            // ZipCodeForm
            // 
            Appearance.BackColor = Color.White;
            Appearance.ForeColor = Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(766, 635);
            MaximumSize = new Size(800, 3000);
            MinimumSize = new Size(800, 697);
            Name = "ZipCodeForm";
            Text = "Zip Codes";
            ((System.ComponentModel.ISupportInitialize)topPanel).EndInit();
            topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridPanel).EndInit();
            gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)rightPanel).EndInit();
            rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)toolbarPanel).EndInit();
            toolbarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)statusPanel).EndInit();
            statusPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)_txtZipCode.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)_cmbType.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
