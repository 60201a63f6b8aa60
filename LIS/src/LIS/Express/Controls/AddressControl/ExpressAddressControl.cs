/*
 * Builds a WinForms address editor with a free-text address, country, state and city lookups, and
 * a zip code that drives those lookups. Picking a country loads its states and clears city and
 * zip; picking a state loads its cities and clears zip. Leaving the zip box looks up every active
 * zip record with that code, fills the city list from them and copies the first city's state and
 * country back up. Then it calls an external checker that can rewrite the address and zip. A
 * shared _skipAnyChange flag stops these cascades from triggering each other while one is in
 * progress.
 */
using App.Billing;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using LIS.Express.Controls.AddressControl.Controller;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Utils.AddressChecker;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LIS.Express.Controls.AddressControl
{
    /// <summary>
    /// Lets a host form fill, read, validate and clear an address. It also exposes per-field
    /// requirement levels that decide whether an empty field counts as required, recommended or
    /// ignored.
    /// </summary>
    public class ExpressAddressControl : XtraUserControl, ISearchModeToggle
    {
        /// <summary>
        /// Supplies the country, state and city lists. It is only created outside design time and
        /// is disposed with the control.
        /// </summary>
        private AddressController _addressController = default!;

        private bool _useDefaultCountry;

        // default: USA
        private const string _defaultCountryISOCode = "US";

        /// <summary>
        /// Backing delegate for AddressChanged, raised whenever a requirement level actually
        /// changes.
        /// </summary>
        private ProgressHandler? _checkingRequirements;
        private Action<Control>? _valueChanged;
        private EventHandler? _anyControlChange;

        /// <summary>
        /// Requirement levels checked by Validate: Idle means required and Active means
        /// recommended. Any other value is not checked.
        /// </summary>
        private SyncMode _countryRequirement;
        private SyncMode _stateRequirement;
        private SyncMode _zipCodeRequirement;
        private SyncMode _cityRequirement;
        private SyncMode _addressRequirement;

        /// <summary>
        /// Set while code, not the user, is changing the lookups, so the EditValueChanged and
        /// Validating handlers return early instead of clearing what was just filled.
        /// </summary>
        private bool _skipAnyChange;
        /// <summary>
        /// Also makes the country, state and zip handlers return early; nothing in this control
        /// sets it.
        /// </summary>
        private bool _skipDefaultCountry;

        private IContainer? components = null;
        private PanelControl lytControl1 = default!;
        private PanelControl panelControl1 = default!;
        private PanelControl panelControl2 = default!;
        private MemoEdit txtAddress1 = default!;
        private PanelControl panelControl3 = default!;
        private LookUpEdit lckCity = default!;
        private PanelControl panelControl4 = default!;
        private LabeledStatusBox LayoutControlItem5 = default!;
        private LabeledStatusBox LayoutControlItem6 = default!;
        private LookUpEdit lckState = default!;
        private LabeledStatusBox LayoutControlItem4 = default!;
        private LabeledStatusBox layoutControlItem11 = default!;
        private TextEdit txtZipCode2 = default!;
        private TextEdit txtZipCode1 = default!;
        private LookUpEdit lckCountry = default!;
        private LabelControl lctAddress1CharCount = default!;
        private LabelControl lctItemAddress2 = default!;
        private DefaultToolTipController toolTipController1 = default!;
        private ErrorProvider errorProvider2 = default!;
        private ErrorProvider errorProvider1 = default!;
        private ControlBlinker zipCode1Blinker = default!;
        private ControlBlinker zipCode2Blinker = default!;
        private ExpressLinkLabel lckBusquedaInternacional = default!;
        private LabeledStatusBox lytItemAddress1 = default!;

        /// <summary>
        /// Pairs of (zip code record id, city id) for the code currently typed in txtZipCode1. One
        /// code can map to several cities.
        /// </summary>
        private List<Tuple<int, int>> _zipCodeMap = new();

        /// <summary>
        /// Soft limit for the address text: exceeding it only turns the character counter red and
        /// does not block input.
        /// </summary>
        private int? _address1MaxLength = 55;

        /// <summary>
        /// Tracks whether the counter is currently black, so LabelCharCount only changes the colour
        /// when the limit is crossed.
        /// </summary>
        private bool _address1AcceptableCount = true;

        public ExpressAddressControl()
        {
            InitializeComponent();

            // The designer instantiates the control too. Database-backed setup is skipped there,
            // so _addressController stays unset at design time.
            if (WinFormsHelpers.IsDesignTimeProcess) return;

            _addressController = new AddressController();

            toolTipController1.SetToolTip(lckBusquedaInternacional, Resources.InternationalSearch);
            // Countries must be loaded before ClearAll or SetDefaultCountry assign a country id to
            // the lookup.
            ConfigureCountries();

            ClearAll();

            if (UseDefaultCountry) SetDefaultCountry();

            // A 1×1 bitmap keeps txtZipCode1's own error icon from taking visible space.
            txtZipCode1.ErrorIcon = new Bitmap(1, 1);

            // Every edit in any field is forwarded to AnyControlChange subscribers, including
            // changes the control makes itself.
            txtAddress1.EditValueChanged += (sender, e) => _anyControlChange?.Invoke(sender, e);
            txtZipCode1.EditValueChanged += (sender, e) => _anyControlChange?.Invoke(sender, e);
            txtZipCode2.EditValueChanged += (sender, e) => _anyControlChange?.Invoke(sender, e);
            lckCity.EditValueChanged += (sender, e) => _anyControlChange?.Invoke(sender, e);
            lckState.EditValueChanged += (sender, e) => _anyControlChange?.Invoke(sender, e);
            lckCountry.EditValueChanged += (sender, e) => _anyControlChange?.Invoke(sender, e);
        }

        [Browsable(true)]
        public bool UseDefaultCountry
        {
            get => _useDefaultCountry;
            set => _useDefaultCountry = value;
        }

        public string? Address
        {
            get => txtAddress1.Text;
            set => txtAddress1.Text = value;
        }

        [Browsable(false)]
        public int? CountryId => (int?)lckCountry.EditValue;

        [Browsable(false)]
        public int? StateId => (int?)lckState.EditValue;

        [Browsable(false)]
        public int? CityId => (int?)lckCity.EditValue;

        [Browsable(false)]
        public int? ZipCodeId
        {
            // Returns the zip record id paired with the selected city. For a map [(10,5),(11,7)]
            // and city 7 it returns 11. It returns null when no city is selected, the city id is
            // negative, or no pair matches (FirstOrDefault yields 0).
            get
            {
                var cityId = lckCity.EditValue as int?;
                return cityId is not null and >= 0
                    ? _zipCodeMap.Where(i => i.Item2 == cityId.Value).Select(i => i.Item1).FirstOrDefault() is var id and not 0
                        ? id
                        : null
                    : null;
            }
        }

        public string ZipCodeExtra
        {
            get => txtZipCode2.Text.Trim();
            set => txtZipCode2.Text = value;
        }

        [Browsable(false)]
        public bool ShowStarAddress
        {
            get => lytItemAddress1.BadgeVisible;
            set => lytItemAddress1.BadgeVisible = value;
        }

        public string Caption
        {
            get => lytItemAddress1.Text;
            set => lytItemAddress1.Text = value;
        }

        public string ZipCodeLabel
        {
            get => layoutControlItem11.Text;
            set => layoutControlItem11.Text = value;
        }

        public string CountryLabel
        {
            get => LayoutControlItem4.Text;
            set => LayoutControlItem4.Text = value;
        }

        public string StateLabel
        {
            get => LayoutControlItem5.Text;
            set => LayoutControlItem5.Text = value;
        }

        public string CityLabel
        {
            get => LayoutControlItem6.Text;
            set => LayoutControlItem6.Text = value;
        }

        /// <summary>
        /// The order matters. Setting the country runs lckCountry_EditValueChanged, which loads
        /// states and clears city and zip. Setting the state then loads cities and clears zip
        /// again. That is why the zip is filled after both, and the city is assigned last, once its
        /// data source exists.
        /// </summary>
        public void Fill(
            string? address,
            string? zipCodeExtra = null,
            int? zipCodeId = null,
            int? cityId = null,
            int? stateId = null,
            int? countryId = null)
        {
            Address = address;

            if (countryId.HasValue) lckCountry.EditValue = countryId.Value;

            if (stateId.HasValue) lckState.EditValue = stateId.Value;

            if (zipCodeId.HasValue)
            {
                // The record is read only to get its code text. CheckZipCodeData then reloads
                // every active record sharing that code.
                using var unitOfWork = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.Domain.Data.EntityFramework.Services.ISqlProviderService>().Create();

                var zipCode = unitOfWork.GetRepository<ZipCode>().GetActives()
                    .Include(x => x.City).Include(x => x.City.State)
                    .FirstOrDefault(x => x.Id == zipCodeId);

                if (zipCode is not null)
                {
                    txtZipCode1.Text = zipCode.Code;
                    CheckZipCodeData();

                    // The city list is built from all cities sharing the zip code, not from the
                    // selected state, so it replaces what the state handler loaded.
                    var cities = _addressController?.GetCities(_zipCodeMap?.Select(i => i.Item2).ToArray());

                    if (cities is null) cities = new List<City>(); // blank list

                    lckCity.Properties.DataSource = cities;
                    var hasCity = cities.Count > 0;
                    lckCity.Enabled = cities.Count > 0;

                    if (cityId.HasValue && hasCity)
                    {
                        // When the caller gave a city but not its state or country, both are taken
                        // from that city's data. The skip flag keeps the country handler from
                        // clearing the zip and city just filled. States are loaded explicitly for
                        // the same reason.
                        if (stateId is null || countryId is null)
                        {
                            var state = cities.FirstOrDefault(x => x.Id == cityId)?.StateId;
                            var country = cities.FirstOrDefault(x => x.Id == cityId)?.State?.CountryId;

                            _skipAnyChange = true;
                            if (country.HasValue)
                            {
                                lckCountry.EditValue = country.Value;
                                FillState(_addressController!.GetStates(country.Value));
                            }
                            if (state.HasValue) lckState.EditValue = state;

                            _skipAnyChange = false;
                        }
                    }

                    ZipCodeExtra = zipCodeExtra!;
                }
            }

            // Applied last so the city id refers to an item in whichever city list was loaded
            // above. With no zip id, that is the list from the state handler.
            if (cityId.HasValue) lckCity.EditValue = cityId.Value;
        }

        private void ConfigureCountries()
        {
            var countries = _addressController.GetCountries();
            FillCountries(countries);
        }

        private void OnValueChanged(Control control)
        {
            _valueChanged?.Invoke(control);
        }

        /// <summary>
        /// Replaces the country list. The explicit id wins, then the default country when enabled,
        /// otherwise the selection is cleared.
        /// </summary>
        private void FillCountries(
            List<Country>? countries,
            int? countryId = default)
        {
            lckCountry.Properties.DataSource = countries;

            if (countryId.HasValue)
                lckCountry.EditValue = countryId.Value;
            else if (UseDefaultCountry)
            {
                var countryIdDefault = SetDefaultCountry();
            }
            else lckCountry.EditValue = null;
        }

        /// <summary>
        /// Looks up the active country whose ISO code matches the constant and selects it.
        /// FirstOrDefault yields 0 when none exists, so it returns null and leaves the lookup
        /// unchanged.
        /// </summary>
        private int? SetDefaultCountry()
        {
            using var sqlProvider = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.Domain.Data.EntityFramework.Services.ISqlProviderService>()
                .Create();

            var default_country = sqlProvider.GetRepository<Country>().GetActives().Where(i => i.ISOCode == _defaultCountryISOCode)
                .Select(i => i.Id).FirstOrDefault();

            if (default_country > 0)
            {
                lckCountry.EditValue = default_country;
                return default_country;
            }

            return null;
        }

        /// <summary>
        /// Only assigns when the value differs, so an unchanged country does not fire
        /// lckCountry_EditValueChanged again and wipe states, city and zip.
        /// </summary>
        private void SetCountry(int countryId)
        {
            if (lckCountry.EditValue as int? != countryId)
                lckCountry.EditValue = countryId;
        }

        /// <summary>
        /// Zip and city go first, then state, then country. Setting the country can still run its
        /// handler, which clears state, city and zip again.
        /// </summary>
        public void ClearAll()
        {
            ClearErrors();
            txtAddress1.Text = string.Empty;
            ClearZipCodeLookup();
            ClearCity();
            ClearState();

            if (UseDefaultCountry) SetDefaultCountry();
            else lckCountry.EditValue = null;
        }

        public void ClearErrors()
        {
            errorProvider1.Clear();
            errorProvider2.Clear();
        }

        /// <summary>
        /// Hides Control.Validate. Each empty field is flagged by its requirement level: Idle sets
        /// a required-field error on errorProvider1 and adds Read, Active sets a recommended-field
        /// warning on errorProvider2 and adds Write. The result is the union, so a form with one
        /// missing required field and one missing recommended field gets Read | Write.
        /// </summary>
        internal new AccessFlags Validate()
        {
            errorProvider1.Clear();
            errorProvider2.Clear();

            var state = AccessFlags.None;

            if (lckCountry.EditValue is null)
            {
                switch (_countryRequirement)
                {
                    case SyncMode.Idle:
                        errorProvider1.SetError(lckCountry, Resources.RequiredFieldMessage);
                        state |= AccessFlags.Read;
                        break;
                    case SyncMode.Active:
                        errorProvider2.SetError(lckCountry, Resources.RecommendedFieldMessage);
                        state |= AccessFlags.Write;
                        break;
                    default:
                        break;
                }
            }

            if (lckState.EditValue is null)
            {
                switch (_stateRequirement)
                {
                    case SyncMode.Idle:
                        errorProvider1.SetError(lckState, Resources.RequiredFieldMessage);
                        state |= AccessFlags.Read;
                        break;
                    case SyncMode.Active:
                        errorProvider2.SetError(lckState, Resources.RecommendedFieldMessage);
                        state |= AccessFlags.Write;
                        break;
                    default:
                        break;
                }
            }

            if (lckCity.EditValue is null)
            {
                switch (_cityRequirement)
                {
                    case SyncMode.Idle:
                        errorProvider1.SetError(lckCity, Resources.RequiredFieldMessage);
                        state |= AccessFlags.Read;
                        break;
                    case SyncMode.Active:
                        errorProvider2.SetError(lckCity, Resources.RecommendedFieldMessage);
                        state |= AccessFlags.Write;
                        break;
                    default:
                        break;
                }
            }

            // Unlike the address check, the zip text is not trimmed, so only an exactly empty box
            // is flagged.
            if (txtZipCode1.Text == string.Empty)
            {
                switch (_zipCodeRequirement)
                {
                    case SyncMode.Idle:
                        // The zip boxes sit side by side; a top-left icon keeps it off
                        // txtZipCode2.
                        errorProvider1.SetIconAlignment(txtZipCode1, ErrorIconAlignment.TopLeft);
                        errorProvider1.SetError(txtZipCode1, Resources.RequiredFieldMessage);
                        state |= AccessFlags.Read;
                        break;
                    case SyncMode.Active:
                        errorProvider2.SetIconAlignment(txtZipCode1, ErrorIconAlignment.TopLeft);
                        errorProvider2.SetError(txtZipCode1, Resources.RecommendedFieldMessage);
                        state |= AccessFlags.Write;
                        break;
                    default:
                        break;
                }
            }

            // Whitespace-only addresses count as empty.
            if (txtAddress1.Text.Trim() == string.Empty)
            {
                switch (_addressRequirement)
                {
                    case SyncMode.Idle:
                        errorProvider1.SetError(txtAddress1, Resources.RequiredFieldMessage);
                        state |= AccessFlags.Read;
                        break;
                    case SyncMode.Active:
                        errorProvider2.SetError(txtAddress1, Resources.RecommendedFieldMessage);
                        state |= AccessFlags.Write;
                        break;
                    default:
                        break;
                }
            }

            return state;
        }

        /// <summary>
        /// A disabled city lookup with no data source marks that no state or zip has supplied
        /// cities yet.
        /// </summary>
        private void ClearCity()
        {
            lckCity.Properties.DataSource = null;
            lckCity.EditValue = null;
            lckCity.Enabled = false;
        }

        /// <summary>
        /// Emptying the zip map keeps ZipCodeId and HasZipCodeText consistent with the cleared
        /// text.
        /// </summary>
        private void ClearZipCodeLookup()
        {
            txtZipCode1.Text = string.Empty;
            txtZipCode2.Text = string.Empty;
            _zipCodeMap.Clear();
        }

        private void FillCities(List<City>? cities, int? cityId = default)
        {
            lckCity.Properties.DataSource = cities;
            if (cityId.HasValue) lckCity.EditValue = cityId.Value;
            else lckCity.EditValue = null;

            // Passing null disables the lookup, but an empty list leaves it enabled.
            lckCity.Enabled = cities is not null;
        }

        private void ClearState()
        {
            lckState.Properties.DataSource = null;
            lckState.EditValue = null;
            lckState.Enabled = false;
        }

        private void FillState(
            List<State>? states,
            int? stateId = default)
        {
            lckState.Properties.DataSource = states;

            if (stateId.HasValue) lckState.EditValue = stateId.Value;
            else lckState.EditValue = null;

            lckState.Enabled = states is not null;
        }

        /// <summary>
        /// Raised by the requirement setters with the changed control, or the whole control, and a
        /// PriorityHolder carrying the new level.
        /// </summary>
        internal event ProgressHandler? AddressChanged
        {
            add => _checkingRequirements = (ProgressHandler?)Delegate.Combine(_checkingRequirements, value);
            remove => _checkingRequirements = (ProgressHandler?)Delegate.Remove(_checkingRequirements, value);
        }

        /// <summary>
        /// Is triggered when the user changes the zip code
        /// </summary>
        public event Action<Control>? ValueChanged
        {
            add => _valueChanged = (Action<Control>)Delegate.Combine(_valueChanged, value);
            remove => _valueChanged = (Action<Control>)Delegate.Remove(_valueChanged, value);
        }

        public event EventHandler AnyControlChange
        {
            add => _anyControlChange = (EventHandler)Delegate.Combine(_anyControlChange, value);
            remove => _anyControlChange = (EventHandler)Delegate.Remove(_anyControlChange, value);
        }

        /// <summary>
        /// Only Idle shows the field's label; other levels hide it. Subscribers hear about real
        /// changes only.
        /// </summary>
        internal SyncMode AddressRequirement
        {
            get => _addressRequirement;
            set
            {
                if (_addressRequirement != value)
                {
                    _addressRequirement = value;
                    lctItemAddress2.Visible = value == SyncMode.Idle;

                    _checkingRequirements?.Invoke(txtAddress1, new PriorityHolder(value));
                }
            }
        }

        internal SyncMode CityRequirement
        {
            get => _cityRequirement;
            set
            {
                if (_cityRequirement != value)
                {
                    _cityRequirement = value;
                    LayoutControlItem6.Visible = value == SyncMode.Idle;

                    _checkingRequirements?.Invoke(this, new PriorityHolder(value));
                }
            }
        }

        internal SyncMode StateRequirement
        {
            get => _stateRequirement;
            set
            {
                if (_stateRequirement != value)
                {
                    _stateRequirement = value;
                    LayoutControlItem5.Visible = value == SyncMode.Idle;

                    _checkingRequirements?.Invoke(this, new PriorityHolder(value));
                }
            }
        }

        internal SyncMode CountryRequirement
        {
            get => _countryRequirement;
            set
            {
                if (_countryRequirement != value)
                {
                    _countryRequirement = value;
                    LayoutControlItem4.Visible = value == SyncMode.Idle;

                    _checkingRequirements?.Invoke(lckCountry, new PriorityHolder(value));
                }
            }
        }

        internal SyncMode ZipCodeRequirement
        {
            get => _zipCodeRequirement;
            set
            {
                if (_zipCodeRequirement != value)
                {
                    _zipCodeRequirement = value;
                    var showLabel = value == SyncMode.Idle;
                    layoutControlItem11.Visible = showLabel;
                    // This padding is only assigned here, when the label is hidden.
                    if (!showLabel) panelControl2.Padding = new Padding(0, 0, 16, 0);

                    _checkingRequirements?.Invoke(this, new PriorityHolder(value));
                }
            }
        }

        public bool IgnoredOnSearch { get; set; }

        public string GetCountrySeletedText()
        {
            return lckCountry.SelectedText;
        }

        public string GetStateSelectedText()
        {
            return lckState.SelectedText;
        }

        public string GetCitySelectedText()
        {
            return lckCity.SelectedText;
        }

        public string GetZipCodeSeletedText()
        {
            return txtZipCode1.Text;
        }

        /// <summary>
        /// The control is disabled while the external checker runs. State is sent as the selected
        /// row's USPCode, and Address2 is always empty on the way out.
        /// </summary>
        public async Task CheckZipCodesAndValidateAddress()
        {
            Enabled = false;

            var address1 = txtAddress1.Text;
            var city = lckCity.EditValue != null ? lckCity.Text : string.Empty;
            var state = lckState.GetSelectedDataRow() is State st ? st.USPCode : string.Empty;
            var zipCode1 = txtZipCode1.Text;
            var zipCode2 = txtZipCode2.Text;

            Address? address = await new AddressChecker().ZipCodeLookUpAndValidateAddress(
                new Address()
                {
                    Address1 = address1,
                    Address2 = "",
                    City = city,
                    State = state,
                    Zip4 = zipCode2,
                    Zip5 = zipCode1
                }
            );

            // The awaited lookup can finish after the form is closed. Touching a disposed control
            // would throw, so it stops here.
            if (Disposing || IsDisposed) return;

            Enabled = true;
            if (address is not null)
            {
                if (address is AddressNotFound)
                {
                    MessageDialogs.ShowMessage(Resources.AddressNotFound, ReviewStage.Approved, MessageBoxButtons.OK, "", ParentForm, Array.Empty<object>());
                }
                else
                {
                    // Returned lines are joined into the single address box: "Address2 Address1"
                    // when both are present, otherwise whichever one exists.
                    if (!string.IsNullOrEmpty(address.Address1) || !string.IsNullOrEmpty(address.Address2))
                        txtAddress1.Text = !string.IsNullOrEmpty(address.Address2) && !string.IsNullOrEmpty(address.Address1) ? $"{address.Address2} {address.Address1}" : address.Address2 + address.Address1;

                    if (!string.IsNullOrEmpty(address.Zip5))
                    {
                        txtZipCode1.Text = address.Zip5;
                        // Setting the text raises txtZipCode1_EditValueChanged, so ValueChanged
                        // fires unless a caller already set the skip flag.
                        CheckZipCodeData();

                        // The city list is only rebuilt when the checker changed the zip. The
                        // earlier skip value is restored rather than cleared, because this can run
                        // inside txtZipCode1_Validating.
                        if (address.Zip5 != zipCode1)
                        {
                            var previousSkip = _skipAnyChange;
                            _skipAnyChange = true;
                            try
                            {
                                FillCitiesFromZipCodes();
                            }
                            finally
                            {
                                _skipAnyChange = previousSkip;
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(address.Zip4))
                    {
                        txtZipCode2.Text = address.Zip4;
                    }
                }
            }
        }

        private void CheckZipCodeData()
        {
            var zipCodeData = GetZipCodeData();

            _zipCodeMap.Clear();
            _zipCodeMap.AddRange(zipCodeData);
        }

        /// <summary>
        /// An empty code returns no pairs without opening a connection. ToArray runs the query
        /// before the provider is disposed at the end of the method.
        /// </summary>
        private IEnumerable<Tuple<int, int>> GetZipCodeData()
        {
            var zipCodeText = txtZipCode1.Text.Trim();
            if (string.IsNullOrEmpty(zipCodeText)) return new List<Tuple<int, int>>();

            using var sqlProvider = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.Domain.Data.EntityFramework.Services.ISqlProviderService>()
                .Create();

            return sqlProvider.GetRepository<ZipCode>().GetActives()
                .Where(i => i.Code == zipCodeText)
                .Select(i => new { i.Id, i.CityId }).ToArray()
                .Select(i => new Tuple<int, int>(i.Id, i.CityId));
        }

        /// <summary>
        /// Changing country invalidates everything below it: states are reloaded, city and zip are
        /// cleared. If the country was emptied and a default exists, the default is reselected. The
        /// flag keeps the resulting state and zip changes from cascading back.
        /// </summary>
        private void lckCountry_EditValueChanged(object? sender, EventArgs e)
        {
            if (_skipAnyChange || _skipDefaultCountry) return;

            _skipAnyChange = true;

            try
            {
                var countryId = CountryId;
                if (!countryId.HasValue && UseDefaultCountry)
                    countryId = SetDefaultCountry();

                FillState(countryId.HasValue
                            ? _addressController.GetStates(countryId.Value)
                            : null
                        );

                ClearCity();
                ClearZipCodeLookup();
            }
            finally
            {
                _skipAnyChange = false;
            }
        }

        /// <summary>
        /// Changing state loads its cities and clears the zip. A null state passes null, which
        /// disables the city lookup.
        /// </summary>
        private void lckState_EditValueChanged(object? sender, EventArgs e)
        {
            if (_skipAnyChange || _skipDefaultCountry) return;

            _skipAnyChange = true;

            try
            {
                var stateId = StateId;
                FillCities(stateId.HasValue ? _addressController.GetCities(stateId.Value) : null);
                ClearZipCodeLookup();
            }
            finally
            {
                _skipAnyChange = false;
            }
        }

        /// <summary>
        /// Control in search mode
        /// </summary>
        public void ToSearchMode()
        {
            txtAddress1.Enabled = false;
        }

        /// <summary>
        /// Control no in search mode
        /// </summary>
        public void CancelSearchMode()
        {
            txtAddress1.Enabled = true;
        }

        /// <summary>
        /// Clearing the map after disposing the controller leaves no references to zip data behind.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                _addressController?.Dispose();
                _addressController = null!;
                _zipCodeMap?.Clear();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Moves to the next control when the user presses Enter in the address field
        /// </summary>
        private void txtAddress1_KeyDown(object? sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                e.SuppressKeyPress = true;
                SelectNextControl(ActiveControl!, true, true, true, true);
            }
        }

        private void txtAddress1_TextEditChanged(object? sender, EventArgs e)
        {
            LabelCharCount();
        }

        private void txtZipCode1_EditValueChanged(object? sender, EventArgs e)
        {
            if (!_skipAnyChange)
                OnValueChanged(txtZipCode1);
        }

        /// <summary>
        /// Propagates a city chosen from zip matches upward. The country is set first, then that
        /// country's states are loaded directly, then state and city are selected. The caller's
        /// skip flag must be set, or the country handler would clear the city list.
        /// </summary>
        private void SetDataZipCodes(City? city)
        {
            if (city is null) return;

            var countryId = city.State.CountryId;
            var stateId = city.StateId;

            SetCountry(countryId);
            var states = _addressController.GetStates(countryId);

            lckState.Properties.DataSource = states;
            lckState.Enabled = states.Count > 0;
            SetState(stateId);
            SetCity(city.Id);
        }

        private void SetState(int stateId)
        {
            if (lckState.EditValue as int? != stateId)
            {
                lckState.EditValue = stateId;
            }
        }

        private void SetCity(int id)
        {
            if (lckCity.EditValue as int? != id)
            {
                lckCity.EditValue = id;
            }
        }

        /// <summary>
        /// Set the address characters count
        /// </summary>
        private void LabelCharCount()
        {
            var count = txtAddress1.Text.Length;
            lctAddress1CharCount.Text = $@"{count}";

            if (!_address1MaxLength.HasValue) return;

            if (_address1AcceptableCount)
            {
                if (_address1MaxLength.Value < count)
                {
                    lctAddress1CharCount.ForeColor = Color.Red;
                    _address1AcceptableCount = false;
                }
                return;
            }

            if (_address1MaxLength.HasValue && !_address1AcceptableCount && _address1MaxLength.Value >= count)
            {
                lctAddress1CharCount.ForeColor = Color.Black;
                _address1AcceptableCount = true;
            }
        }

        /// <summary>
        /// Handler for the link label; it runs the full lookup and validation on demand.
        /// </summary>
        private async void zipCodeUSALink_Click(object? sender, EventArgs e)
        {
            await CheckZipCodesAndValidateAddress();
        }

        /// <summary>
        /// Runs when focus leaves the zip box. It returns early if the form's active control is an
        /// EditorState2 in Closed mode. The finally block still resumes layout and clears the flag
        /// on that path.
        /// </summary>
        private void txtZipCode1_Validating(object? sender, CancelEventArgs e)
        {
            if (_skipAnyChange || _skipDefaultCountry) return;

            _skipAnyChange = true;

            try
            {
                lytControl1.SuspendLayout();

                var form = this.FindParentForm();
                if (form is not null)
                {
                    if (form.ActiveControl is EditorState2 editorState
                        && editorState.Mode == BillingStep.Closed
                    )
                        return;
                }

                // Only the part of ValidateAddress before its first await runs inside this try
                // block. That is why a failed match can still cancel the pending focus change
                // through e.Cancel.
                ValidateAddress(e);
            }
            finally
            {
                lytControl1.ResumeLayout();
                _skipAnyChange = false;
            }
        }

        /// <summary>
        /// Stops at an empty zip, then at a code with no active records. Otherwise it fills the
        /// city chain from the matches and finishes with the external check.
        /// </summary>
        private async void ValidateAddress(CancelEventArgs e)
        {
            if (!HasZipCodeText()) return;

            CheckZipCodeData();

            if (!HasZipCodeMatches(e)) return;

            FillCitiesFromZipCodes();

            await CheckZipCodesAndValidateAddress();
        }

        /// <summary>
        /// Emptying a zip that had matches resets the whole control. It returns false either way,
        /// so no lookup runs.
        /// </summary>
        private bool HasZipCodeText()
        {
            if (txtZipCode1.Text.Trim() == string.Empty)
            {
                if (_zipCodeMap.Count > 0)
                {
                    ClearAll();
                    _zipCodeMap.Clear();
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// An unknown code cancels validation, which keeps focus in the zip box, and flashes it as
        /// a signal.
        /// </summary>
        private bool HasZipCodeMatches(CancelEventArgs e)
        {
            if (_zipCodeMap.Count == 0)
            {
                e.Cancel = true;
                zipCode1Blinker.Refresh();
                return false;
            }

            return true;
        }

        /// <summary>
        /// When a code belongs to several cities, all of them are offered. The first one returned
        /// decides the state and country.
        /// </summary>
        private void FillCitiesFromZipCodes()
        {
            if (_zipCodeMap.Count == 0) return;

            var cities = _addressController.GetCities(_zipCodeMap.Select(i => i.Item2).ToArray());

            lckCity.Properties.DataSource = cities;
            lckCity.Enabled = cities.Count > 0;

            var city = cities.FirstOrDefault();

            SetDataZipCodes(city);
        }

        /// <summary>
        /// Creates and nests the child controls, then wires the handlers: text-change and Enter for
        /// the address, EditValueChanged for state and country, EditValueChanged and Validating for
        /// the zip, and Click on the link. The city lookup gets no handler here. The two blinkers
        /// flash the zip boxes every 150 ms until 1000 ms have passed.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ExpressAddressControl));
            lytControl1 = new PanelControl();
            panelControl2 = new PanelControl();
            lctItemAddress2 = new LabelControl();
            txtAddress1 = new MemoEdit();
            panelControl3 = new PanelControl();
            LayoutControlItem5 = new LabeledStatusBox();
            LayoutControlItem6 = new LabeledStatusBox();
            lckState = new LookUpEdit();
            lckCity = new LookUpEdit();
            panelControl4 = new PanelControl();
            lckBusquedaInternacional = new ExpressLinkLabel();
            LayoutControlItem4 = new LabeledStatusBox();
            layoutControlItem11 = new LabeledStatusBox();
            txtZipCode2 = new TextEdit();
            txtZipCode1 = new TextEdit();
            lckCountry = new LookUpEdit();
            panelControl1 = new PanelControl();
            lctAddress1CharCount = new LabelControl();
            toolTipController1 = new DefaultToolTipController();
            errorProvider2 = new ErrorProvider();
            errorProvider1 = new ErrorProvider();
            zipCode1Blinker = new ControlBlinker();
            zipCode2Blinker = new ControlBlinker();
            lytItemAddress1 = new LabeledStatusBox();
            ((ISupportInitialize)lytControl1).BeginInit();
            lytControl1.SuspendLayout();
            ((ISupportInitialize)panelControl2).BeginInit();
            panelControl2.SuspendLayout();
            ((ISupportInitialize)txtAddress1.Properties).BeginInit();
            ((ISupportInitialize)panelControl3).BeginInit();
            panelControl3.SuspendLayout();
            ((ISupportInitialize)lckState.Properties).BeginInit();
            ((ISupportInitialize)lckCity.Properties).BeginInit();
            ((ISupportInitialize)panelControl4).BeginInit();
            panelControl4.SuspendLayout();
            ((ISupportInitialize)txtZipCode2.Properties).BeginInit();
            ((ISupportInitialize)txtZipCode1.Properties).BeginInit();
            ((ISupportInitialize)lckCountry.Properties).BeginInit();
            ((ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            ((ISupportInitialize)errorProvider2).BeginInit();
            ((ISupportInitialize)errorProvider1).BeginInit();
            SuspendLayout();

            toolTipController1.SetAllowHtmlText(lytControl1, DefaultBoolean.Default);
            lytControl1.Appearance.BackColor = SystemColors.ControlLightLight;
            lytControl1.Appearance.Options.UseBackColor = true;
            lytControl1.BorderStyle = BorderStyles.NoBorder;
            lytControl1.Controls.Add(panelControl2);
            lytControl1.Controls.Add(panelControl3);
            lytControl1.Controls.Add(panelControl4);
            lytControl1.Controls.Add(panelControl1);
            lytControl1.Dock = DockStyle.Fill;
            lytControl1.Location = new Point(0, 0);
            lytControl1.Name = ResourceStrings.GetString2(133505);
            lytControl1.Size = new Size(407, 140);
            lytControl1.TabIndex = 8;

            toolTipController1.SetAllowHtmlText(panelControl2, DefaultBoolean.Default);
            panelControl2.BorderStyle = BorderStyles.NoBorder;
            panelControl2.Controls.Add(lctItemAddress2);
            panelControl2.Controls.Add(txtAddress1);
            panelControl2.Dock = DockStyle.Fill;
            panelControl2.Location = new Point(0, 24);
            panelControl2.Name = ResourceStrings.GetString2(366875);
            panelControl2.Padding = new Padding(5, 0, 0, 8);
            panelControl2.Size = new Size(407, 67);
            panelControl2.TabIndex = 0;

            toolTipController1.SetAllowHtmlText(lctItemAddress2, DefaultBoolean.Default);
            lctItemAddress2.Dock = DockStyle.Left;
            lctItemAddress2.Font = new Font(ResourceStrings.GetString2(134603), 10F);
            lctItemAddress2.ForeColor = Color.Red;
            lctItemAddress2.Location = new Point(397, 0);
            lctItemAddress2.Name = ResourceStrings.GetString2(366900);
            lctItemAddress2.Size = new Size(10, 59);
            lctItemAddress2.TabIndex = 2;
            lctItemAddress2.Text = ResourceStrings.GetString2(281682);
            lctItemAddress2.Visible = false;

            txtAddress1.Dock = DockStyle.Left;
            txtAddress1.Location = new Point(5, 0);
            txtAddress1.Name = ResourceStrings.GetString2(366929);
            txtAddress1.Properties.CharacterCasing = CharacterCasing.Upper;
            txtAddress1.Size = new Size(392, 59);
            txtAddress1.TabIndex = 0;
            txtAddress1.EditValueChanged += txtAddress1_TextEditChanged;
            txtAddress1.KeyDown += txtAddress1_KeyDown;

            toolTipController1.SetAllowHtmlText(panelControl3, DefaultBoolean.Default);
            panelControl3.BorderStyle = BorderStyles.NoBorder;
            panelControl3.Controls.Add(LayoutControlItem5);
            panelControl3.Controls.Add(LayoutControlItem6);
            panelControl3.Controls.Add(lckState);
            panelControl3.Controls.Add(lckCity);
            panelControl3.Dock = DockStyle.Bottom;
            panelControl3.Location = new Point(0, 91);
            panelControl3.Name = ResourceStrings.GetString2(176901);
            panelControl3.Size = new Size(407, 24);
            panelControl3.TabIndex = 2;

            toolTipController1.SetAllowHtmlText(LayoutControlItem5, DefaultBoolean.Default);
            LayoutControlItem5.Appearance.BackColor = SystemColors.ControlLightLight;
            LayoutControlItem5.Appearance.Options.UseBackColor = true;
            LayoutControlItem5.LabelText = ResourceStrings.GetString2(285700);
            LayoutControlItem5.Location = new Point(186, 1);
            LayoutControlItem5.Name = ResourceStrings.GetString2(366952);
            LayoutControlItem5.BadgeVisible = false;
            LayoutControlItem5.Size = new Size(49, 19);
            LayoutControlItem5.TabIndex = 3;
            LayoutControlItem5.TabStop = false;

            toolTipController1.SetAllowHtmlText(LayoutControlItem6, DefaultBoolean.Default);
            LayoutControlItem6.Appearance.BackColor = SystemColors.ControlLightLight;
            LayoutControlItem6.Appearance.Options.UseBackColor = true;
            LayoutControlItem6.LabelText = ResourceStrings.GetString2(285799);
            LayoutControlItem6.Location = new Point(5, 2);
            LayoutControlItem6.Name = ResourceStrings.GetString2(366977);
            LayoutControlItem6.BadgeVisible = false;
            LayoutControlItem6.Size = new Size(38, 19);
            LayoutControlItem6.TabIndex = 2;
            LayoutControlItem6.TabStop = false;

            lckState.Location = new Point(250, 0);
            lckState.Name = ResourceStrings.GetString2(367000);
            lckState.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            lckState.Properties.Columns.AddRange(new LookUpColumnInfo[]
            {
                new LookUpColumnInfo(ResourceStrings.GetString2(367019), ResourceStrings.GetString2(160893)),
                new LookUpColumnInfo(ResourceStrings.GetString2(160931), ResourceStrings.GetString2(160931))
            });
            lckState.Properties.DisplayMember = ResourceStrings.GetString2(160931);
            lckState.Properties.NullText = "";
            lckState.Properties.ValueMember = ResourceStrings.GetString2(82514);
            lckState.Size = new Size(147, 20);
            lckState.TabIndex = 0;
            lckState.EditValueChanged += lckState_EditValueChanged;

            lckCity.Location = new Point(57, 0);
            lckCity.Name = ResourceStrings.GetString2(367034);
            lckCity.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            lckCity.Properties.Columns.AddRange(new LookUpColumnInfo[]
            {
                new LookUpColumnInfo(ResourceStrings.GetString2(160931), ResourceStrings.GetString2(160931))
            });
            lckCity.Properties.DisplayMember = ResourceStrings.GetString2(160931);
            lckCity.Properties.NullText = "";
            lckCity.Properties.ValueMember = ResourceStrings.GetString2(82514);
            lckCity.Size = new Size(123, 20);
            lckCity.TabIndex = 1;

            toolTipController1.SetAllowHtmlText(panelControl4, DefaultBoolean.Default);
            panelControl4.BorderStyle = BorderStyles.NoBorder;
            panelControl4.Controls.Add(lckBusquedaInternacional);
            panelControl4.Controls.Add(LayoutControlItem4);
            panelControl4.Controls.Add(layoutControlItem11);
            panelControl4.Controls.Add(txtZipCode2);
            panelControl4.Controls.Add(txtZipCode1);
            panelControl4.Controls.Add(lckCountry);
            panelControl4.Dock = DockStyle.Bottom;
            panelControl4.Location = new Point(0, 115);
            panelControl4.Name = ResourceStrings.GetString2(169448);
            panelControl4.Size = new Size(407, 25);
            panelControl4.TabIndex = 1;

            lckBusquedaInternacional.Appearance.Font = new Font(ResourceStrings.GetString2(367051), 10F, FontStyle.Underline);
            lckBusquedaInternacional.Appearance.ForeColor = Color.Blue;
            lckBusquedaInternacional.Appearance.Options.UseFont = true;
            lckBusquedaInternacional.Appearance.Options.UseForeColor = true;
            lckBusquedaInternacional.Cursor = Cursors.Default;
            lckBusquedaInternacional.Location = new Point(64, 5);
            lckBusquedaInternacional.Name = ResourceStrings.GetString2(367082);
            lckBusquedaInternacional.Size = new Size(6, 15);
            lckBusquedaInternacional.TabIndex = 31;
            lckBusquedaInternacional.Text = ResourceStrings.GetString2(367115);
            lckBusquedaInternacional.Click += zipCodeUSALink_Click;

            toolTipController1.SetAllowHtmlText(LayoutControlItem4, DefaultBoolean.Default);
            LayoutControlItem4.Appearance.BackColor = SystemColors.ControlLightLight;
            LayoutControlItem4.Appearance.Options.UseBackColor = true;
            LayoutControlItem4.LabelText = ResourceStrings.GetString2(334624);
            LayoutControlItem4.Location = new Point(186, 2);
            LayoutControlItem4.Name = ResourceStrings.GetString2(367118);
            LayoutControlItem4.BadgeVisible = false;
            LayoutControlItem4.Size = new Size(57, 19);
            LayoutControlItem4.TabIndex = 5;
            LayoutControlItem4.TabStop = false;

            toolTipController1.SetAllowHtmlText(layoutControlItem11, DefaultBoolean.Default);
            layoutControlItem11.Appearance.BackColor = SystemColors.ControlLightLight;
            layoutControlItem11.Appearance.Options.UseBackColor = true;
            layoutControlItem11.LabelText = ResourceStrings.GetString2(337845);
            layoutControlItem11.Location = new Point(6, 4);
            layoutControlItem11.Name = ResourceStrings.GetString2(367147);
            layoutControlItem11.BadgeVisible = false;
            layoutControlItem11.Size = new Size(64, 19);
            layoutControlItem11.TabIndex = 4;
            layoutControlItem11.TabStop = false;

            txtZipCode2.Location = new Point(136, 3);
            txtZipCode2.Name = ResourceStrings.GetString2(367168);
            txtZipCode2.Properties.Mask.EditMask = ResourceStrings.GetString2(367201);
            txtZipCode2.Properties.Mask.MaskType = MaskType.Regular;
            txtZipCode2.Properties.Mask.SaveLiteral = false;
            txtZipCode2.Size = new Size(44, 20);
            txtZipCode2.TabIndex = 1;

            txtZipCode1.Location = new Point(76, 3);
            txtZipCode1.Name = ResourceStrings.GetString2(367218);
            txtZipCode1.Properties.CharacterCasing = CharacterCasing.Upper;
            txtZipCode1.Size = new Size(49, 20);
            txtZipCode1.TabIndex = 0;
            txtZipCode1.EditValueChanged += txtZipCode1_EditValueChanged;
            txtZipCode1.Validating += txtZipCode1_Validating;

            lckCountry.Location = new Point(250, 3);
            lckCountry.Name = ResourceStrings.GetString2(367241);
            lckCountry.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            lckCountry.Properties.Columns.AddRange(new LookUpColumnInfo[]
            {
                new LookUpColumnInfo(ResourceStrings.GetString2(160931), ResourceStrings.GetString2(160931))
            });
            lckCountry.Properties.DisplayMember = ResourceStrings.GetString2(160931);
            lckCountry.Properties.NullText = "";
            lckCountry.Properties.ValueMember = ResourceStrings.GetString2(82514);
            lckCountry.Size = new Size(147, 20);
            lckCountry.TabIndex = 2;
            lckCountry.EditValueChanged += lckCountry_EditValueChanged;

            toolTipController1.SetAllowHtmlText(panelControl1, DefaultBoolean.Default);
            panelControl1.BorderStyle = BorderStyles.NoBorder;
            panelControl1.Controls.Add(lytItemAddress1);
            panelControl1.Controls.Add(lctAddress1CharCount);
            panelControl1.Dock = DockStyle.Top;
            panelControl1.Location = new Point(0, 0);
            panelControl1.Name = ResourceStrings.GetString2(105724);
            panelControl1.Size = new Size(407, 24);
            panelControl1.TabIndex = 0;

            lctAddress1CharCount.Location = new Point(335, 6);
            lctAddress1CharCount.Name = ResourceStrings.GetString2(367264);
            lctAddress1CharCount.Size = new Size(46, 13);
            lctAddress1CharCount.TabIndex = 1;
            lctAddress1CharCount.Text = ResourceStrings.GetString2(367301);

            errorProvider2.ContainerControl = this;
            errorProvider2.Icon = (Icon)resources.GetObject(ResourceStrings.GetString2(367320));

            errorProvider1.ContainerControl = this;
            errorProvider1.Icon = (Icon)resources.GetObject(ResourceStrings.GetString2(136103));

            zipCode1Blinker.AlternateColor = Color.White;
            zipCode1Blinker.ToggleInterval = 150;
            zipCode1Blinker.Color = Color.Tomato;
            zipCode1Blinker.StopInterval = 1000;
            zipCode1Blinker.TargetControl = txtZipCode1;

            zipCode2Blinker.AlternateColor = Color.White;
            zipCode2Blinker.ToggleInterval = 150;
            zipCode2Blinker.Color = Color.Tomato;
            zipCode2Blinker.StopInterval = 1000;
            zipCode2Blinker.TargetControl = txtZipCode2;

            toolTipController1.SetAllowHtmlText(lytItemAddress1, DefaultBoolean.Default);
            lytItemAddress1.Appearance.BackColor = SystemColors.ControlLightLight;
            lytItemAddress1.Appearance.Options.UseBackColor = true;
            lytItemAddress1.LabelText = ResourceStrings.GetString2(149663);
            lytItemAddress1.Dock = DockStyle.Left;
            lytItemAddress1.Location = new Point(0, 0);
            lytItemAddress1.Name = ResourceStrings.GetString2(367357);
            lytItemAddress1.Padding = new Padding(5, 5, 0, 0);
            lytItemAddress1.BadgeVisible = false;
            lytItemAddress1.Size = new Size(104, 24);
            lytItemAddress1.TabIndex = 3;
            lytItemAddress1.TabStop = false;

            toolTipController1.SetAllowHtmlText(this, DefaultBoolean.Default);
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(lytControl1);
            Name = ResourceStrings.GetString2(367382);
            Size = new Size(407, 140);
            ((ISupportInitialize)lytControl1).EndInit();
            lytControl1.ResumeLayout(false);
            ((ISupportInitialize)panelControl2).EndInit();
            panelControl2.ResumeLayout(false);
            ((ISupportInitialize)txtAddress1.Properties).EndInit();
            ((ISupportInitialize)panelControl3).EndInit();
            panelControl3.ResumeLayout(false);
            ((ISupportInitialize)lckState.Properties).EndInit();
            ((ISupportInitialize)lckCity.Properties).EndInit();
            ((ISupportInitialize)panelControl4).EndInit();
            panelControl4.ResumeLayout(false);
            panelControl4.PerformLayout();
            ((ISupportInitialize)txtZipCode2.Properties).EndInit();
            ((ISupportInitialize)txtZipCode1.Properties).EndInit();
            ((ISupportInitialize)lckCountry.Properties).EndInit();
            ((ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            panelControl1.PerformLayout();
            ((ISupportInitialize)errorProvider2).EndInit();
            ((ISupportInitialize)errorProvider1).EndInit();
            ResumeLayout(false);
        }
    }
}
