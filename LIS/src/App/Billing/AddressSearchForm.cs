/*
 * Collects a patient's visit details, client, physician, room and address on a scanner form and
 * decides when saving is allowed. The constructor builds the controls, starts the admit and
 * discharge selectors empty and subscribes change handlers. It then asks the global provider
 * service for four order-entry services, which the form keeps and disposes with itself.
 * UpdateSaveButton sets the save button from the current control values. IsValid clears earlier
 * errors and runs ValidatePatient, which marks each missing or inactive required field and records
 * failure in a shared ValidationState.
 */
using DevExpress.XtraEditors;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Services.Setting;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace App.Billing
{
    partial class AddressSearchForm : ScannerForm
    {
        private readonly MIVITIX.Core.DataTransferObjects.OrderEntry.Patients.PatientDTO patient;
        /// <summary>
        /// Created per form instance in the constructor and released in Dispose, so no other form
        /// shares these service objects.
        /// </summary>
        private readonly MIVITIX.Core.BusinessLogic.Services.OrderEntry.PhysicianService physicianService;
        private readonly MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients.ClientService clientService;
        private readonly MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients.UnitService unitService;
        private readonly MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients.RoomService roomService;
        /// <summary>
        /// When true, ValidatePatient also requires a selection in physicianSelector.
        /// </summary>
        private bool isClientRequired;
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.GroupControl patientGroup;
        private LabeledStatusBox admitDate;
        private LabeledStatusBox dischargeDate;
        private DateTimeSelector admitSelector;
        private DateTimeSelector dischargeSelector;
        private DevExpress.XtraEditors.LabelControl captionLabel;
        private DevExpress.XtraEditors.CheckEdit inpatientCheck;
        private DevExpress.XtraEditors.CheckEdit outpatientCheck;
        private DevExpress.XtraEditors.CheckEdit emergencyCheck;
        private DevExpress.XtraEditors.SimpleButton saveButton;
        private DevExpress.XtraEditors.GroupControl addressGroup;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit firstNameBox;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit lastNameBox;
        private SearchLookUpControl clientLookup;
        private SearchLookUpControl physicianSelector;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit bedBox;
        private DevExpress.XtraEditors.LabelControl clientLabel;
        private DevExpress.XtraEditors.LabelControl physicianLabel;
        private LIS.Express.Controls.AddressControl.ExpressAddressControl addressControl;
        private DevExpress.XtraEditors.CheckEdit sameAddressCheck;
        private DevExpress.XtraEditors.LabelControl unitLabel;
        private DevExpress.XtraEditors.CheckEdit privateRoomCheck;
        private SearchLookUpControl physicianLookup;
        private DevExpress.XtraEditors.CheckEdit noPhysicianCheck;
        private SearchLookUpControl roomLookup;
        private LabeledStatusBox visitStartDate;
        private LabeledStatusBox visitEndDate;
        private LabeledStatusBox birthDate;
        private LabeledStatusBox deathDate;
        public AddressSearchForm(MIVITIX.Core.DataTransferObjects.OrderEntry.Patients.PatientDTO patient)
        {
            // InitializeComponent must come first because SetDefaults and WireEvents use the
            // controls it creates.
            InitializeComponent();
            SetDefaults();
            // Handlers are attached after SetDefaults, so the SetValue(null) calls there do not
            // reach them.
            WireEvents();
            this.patient = patient;
            // Each of the four services comes from the provider service registered in the global
            // configuration.
            physicianService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.PhysicianService>();
            clientService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients.ClientService>();
            unitService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients.UnitService>();
            roomService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients.RoomService>();
        }
        /// <summary>
        /// Designer components are released only when disposing is true, but the four services are
        /// disposed on every call, after the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            physicianService.Dispose();
            clientService.Dispose();
            unitService.Dispose();
            roomService.Dispose();
        }
        /// <summary>
        /// Allowing empty dates and starting both selectors at null leaves the date check in
        /// UpdateSaveButton false until the user picks both dates.
        /// </summary>
        private void SetDefaults()
        {
            dischargeSelector.AllowEmptyDate = true;
            dischargeSelector.SetValue(null);
            admitSelector.AllowEmptyDate = true;
            admitSelector.SetValue(null);

            roomLookup.RemoveSecondButton();
        }
        /// <summary>
        /// Called only from the constructor; calling it again would attach every handler a second
        /// time.
        /// </summary>
        private void WireEvents()
        {
            dischargeSelector.DateChanged += OnPageLoaded;
            admitSelector.DateChanged += OnSearchChanged;
            inpatientCheck.CheckedChanged += OnSaveClicked;
            outpatientCheck.CheckedChanged += OnCancelClicked;
            emergencyCheck.CheckedChanged += OnClientSelected;
            noPhysicianCheck.CheckedChanged += OnNoPhysicianCheckedChanged;
            lastNameBox.EditValueChanged += OnUnitSelected;
            firstNameBox.EditValueChanged += OnRoomSelected;
            clientLookup.ValueChanged += OnPhysicianSelected;
            physicianSelector.ValueChanged += (sender, e) => LoadUnitNumbering();
            roomLookup.ValueChanged += (sender, e) => OnRoomChanged();
            bedBox.EditValueChanged += OnFilterChanged;
            physicianLookup.ValueChanged += OnGridRefreshed;
            sameAddressCheck.CheckedChanged += OnSameAddressCheckedChanged;
            privateRoomCheck.CheckedChanged += OnPrivateRoomCheckedChanged;
            addressControl.AnyControlChange += OnDeleteClicked;
        }
        /// <summary>
        /// Saving needs three conditions at once: both dates set, at least one visit-type box
        /// checked, and the address rule below. For example, with both dates set and only
        /// emergencyCheck ticked, the button is enabled as long as the address rule holds.
        /// </summary>
        private void UpdateSaveButton()
        {
            var b = dischargeSelector.Value.HasValue && admitSelector.Value.HasValue;
            var c = inpatientCheck.Checked || outpatientCheck.Checked || emergencyCheck.Checked;
            // When noPhysicianCheck is ticked, or any name, lookup or bed field has a value, this
            // check passes. Only when all of them are empty must the address be complete: address
            // text, zip, city, state and country ids present, and the control's own Validate call
            // succeeding.
            var e = !noPhysicianCheck.Checked ? (((string.IsNullOrEmpty(lastNameBox.Text) && string.IsNullOrEmpty(firstNameBox.Text)) && clientLookup.SelectedId == null && physicianSelector.SelectedId == null && roomLookup.SelectedId == null && physicianLookup.SelectedId == null && string.IsNullOrEmpty(bedBox.Text)) ? (!string.IsNullOrEmpty(addressControl.Address) && addressControl.ZipCodeId != null && addressControl.CityId != null && addressControl.StateId != null && addressControl.CountryId != null && ((System.Windows.Forms.ContainerControl)addressControl).Validate()) : true) : true;
            saveButton.Enabled = b && c && e;
        }
        /// <summary>
        /// Each failed check shows an error icon on its control and sets state.HasErrors; later
        /// checks still run, so several fields can be flagged in one pass.
        /// </summary>
        private void ValidatePatient(ValidationState state)
        {
            // If no stored PatientSetting exists, a default instance is used, so settings is never
            // null below.
            var settings = SettingsStore.LoadSetting<PatientSetting>() ?? new PatientSetting();
            if (clientLookup.SelectedId == null)
            {
                SetFieldError(clientLookup, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }

            // A client selection is always required; a physicianSelector selection is required
            // only when isClientRequired is set.
            if (isClientRequired)
            {
                switch (physicianSelector)
                {
                    case { SelectedId: null, }:
                        SetFieldError(physicianSelector, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                        state.HasErrors = true;
                        break;
                }
            }

            // The stored patient setting decides whether physicianLookup must have a selection.
            if (settings.PrimaryPhysician)
            {
                switch (physicianLookup)
                {
                    case { SelectedId: null, }:
                        SetFieldError(physicianLookup, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                        state.HasErrors = true;
                        break;
                }
            }

            // The property pattern matches only a non-null ClientDTO whose Active is false. For an
            // inactive client, clientLookup gets the inactive message, not the required-field one.
            switch (clientLookup.CurrentDataObject)
            {
                case MIVITIX.Core.DataTransferObjects.OrderEntry.Clients.ClientDTO { Active: false }:
                    SetFieldError(clientLookup, ReviewStage.Submitted, LIS.Properties.Resources.ClientInactive, ErrorIconAlignment.MiddleRight);
                    state.HasErrors = true;
                    break;
            }
        }
        /// <summary>
        /// Clears the error provider before the checks run, so only the current failures are
        /// marked, and returns true when ValidatePatient recorded no error.
        /// </summary>
        private bool IsValid()
        {
            RequiredErrorProvider.Clear();
            var state = new ValidationState();
            ValidatePatient(state);
            return !state.HasErrors;
        }
    }
}
