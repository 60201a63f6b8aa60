/*
 * Moves patient data between the form's editors and patient objects, in both directions.
 * LoadPatientIntoForm fills the editors from a PatientDTO while a locked splash is shown. It also
 * starts background loads whose continuations write the diagnosis and medication counts back
 * through UI-thread invokes. SavePatientFromForm copies the editor values onto a Patient entity.
 * When gender or birth date changed and the billing license feature is on, it marks that patient's
 * orders for recalculation. The other helpers fill combo items, configure the combo editors and
 * bind the room lookup to a client's rooms.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraSplashScreen;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Patient;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
    using MIVITIX.Core.BusinessLogic.Utils;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Environment;

    /// <summary>
    /// Define the <see cref="PatientForm" />
    /// </summary>
    internal partial class PatientForm : GridForm
    {
        /// <summary>
        /// Copies every editor value onto the given entity and saves nothing itself. Birth date and
        /// gender are compared with the stored values before they are overwritten, so each
        /// comparison must stay above its assignment. Passing true for withoutUpdateBilling skips
        /// the recalculation step at the end.
        /// </summary>
        private void SavePatientFromForm(Patient patient, bool withoutUpdateBilling)
        {
            patient.Code = this.titleEdit.Text;
            patient.FirstName = this.firstNameEdit.Text;
            patient.LastName = this.lastNameEdit.Text;
            patient.MiddleName = this.initialsEdit.Text;
            patient.NickName = this.emailEdit.Text;

            var birthday = this.birthDateAge.Value;

            // True when exactly one side has a date, or when both have dates that differ. Stored
            // null with form null gives false. Stored X with form null gives true. Stored X with
            // form X gives false.
            bool dateChanged = (patient.BirthDate.HasValue || birthday.HasValue) && (!birthday.HasValue || !patient.BirthDate.HasValue || (DateTime.Compare(birthday.Value, patient.BirthDate.Value) != 0));
            patient.BirthDate = birthday;

            string newGender = (string)this.genderCombo.SelectedItem;
            // The comparison ignores case and uses the current culture. Two nulls compare equal. A
            // null against any string counts as a change, so setting a gender for the first time
            // triggers recalculation.
            bool changedGender = string.Compare(patient.Gender, newGender, StringComparison.CurrentCultureIgnoreCase) != 0;
            patient.Gender = newGender;

            patient.Race = (string)this.ethnicityCombo.SelectedItem;
            patient.CivilStatus = (string)this.raceCombo.SelectedItem;
            patient.SSN = this.forenameEdit.Value;
            patient.Phone = this.phoneEdit.Value;
            patient.Mobile = this.faxEdit.Value;
            patient.Fax = this.mobileEdit.Value;
            patient.Email = this.alternateEmailEdit.Text;
            patient.Bed = this.addressEdit.Text;
            patient.Address = this.addressControl.Address;
            patient.StateIdentification = this.occupationEdit.Text.Trim();
            patient.FillAddressClient = this.invoiceAddressCheck.Checked;
            patient.MedicalRecordId = this.homePhoneEdit.Text;
            patient.CountryId = this.addressControl.CountryId;
            patient.StateId = this.addressControl.StateId;
            patient.CityId = this.addressControl.CityId;
            patient.ZipCodeId = this.addressControl.ZipCodeId;
            patient.ZipCodeExtra = this.addressControl.ZipCodeExtra;
            // Reading .Value needs a selected client; with no selection it throws before any later
            // field is written.
            patient.ClientId = this.clientContext.SelectedId.Value;
            // With the null-conditional, a null lookup or a null EditValue both leave RoomId null.
            patient.RoomId = (int?)this.clientLookup?.EditValue;
            patient.UnitId = this.guarantorLookup?.SelectedId;
            patient.PrimaryPhysicianId = this.invoiceAddressField.SelectedId;
            patient.CitizenOfId = this.addressSearchField.SelectedId;
            patient.LanguageId = this.insuranceLookup.SelectedId;
            patient.SexualOrientationId = this.alertsField.SelectedId;
            patient.GenderIdentityId = this.commentsField.SelectedId;
            // Index 0 is the blank item that LoadEthnicityItems inserts. Choosing it, or having
            // nothing selected, stores null instead of an enum value.
            patient.Ethnicity = this.languageCombo.SelectedItem != null && this.languageCombo.SelectedIndex > 0 ? (Ethnicity)((EnumItem)this.languageCombo.EditValue).Value : null;
            patient.Blocked = this.blockPatientCheck.Checked;

            // Recalculation runs only when the caller did not suppress it and at least one of the
            // two tracked fields changed.
            if (!withoutUpdateBilling && (changedGender || dateChanged))
            {
                var licenseSetting = SettingsStore.LoadSetting<LIS.Services.Setting.LicenseSetting>();
                // A missing license setting or a disabled Billing feature returns early. All field
                // assignments above have already been applied to the entity.
                if (licenseSetting == null || !licenseSetting.IsFeatureEnabled(LIS.Enums.LicenseModule.Billing))
                {
                    return;
                }

                // The charge service is created for this single call and disposed right after it.
                using (ChargeService chargeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>())
                {
                    chargeService.MarkOrderRecalculateByPatient(patient.Id);
                }
            }
        }

        /// <summary>
        /// Fills the editors from the DTO. The splash opened here locks the parent form and is
        /// closed at the very end of the method.
        /// </summary>
        private void LoadPatientIntoForm(PatientDTO patient)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110591), false, false, ParentFormState.Locked);

            this.titleEdit.Text = patient.Code;
            this.lastNameEdit.Text = patient.LastName;
            this.firstNameEdit.Text = patient.FirstName;
            this.initialsEdit.Text = patient.MiddleName;
            this.emailEdit.Text = patient.NickName;
            this.birthDateAge.Value = patient.BirthDate;
            this.genderCombo.EditValue = patient.Gender;
            this.ethnicityCombo.EditValue = patient.Race;
            this.occupationEdit.Text = patient.StateIdentification;
            this.languageCombo.EditValue = patient.Ethnicity.HasValue ? new EnumItem(EnumHelper.ValueToString(patient.Ethnicity.Value, true), patient.Ethnicity.Value) : null;
            this.raceCombo.EditValue = patient.CivilStatus;
            this.forenameEdit.Text = patient.SSN;
            this.phoneEdit.Text = patient.Phone;
            this.faxEdit.Text = patient.Mobile;
            this.mobileEdit.Text = patient.Fax;
            this.alternateEmailEdit.Text = patient.Email;
            this.addressEdit.Text = patient.Bed;
            this.homePhoneEdit.Text = patient.MedicalRecordId;

            // The diagnosis ids are not awaited, so loading continues while they are fetched.
            // OnPatientIdsLoaded marshals its UI updates itself.
            this.FetchPatientIdsAsync(patient.Id).ContinueWith(this.OnPatientIdsLoaded);

            // The medication button is shown and the fetch is started only when the DTO reports at
            // least one medication. The count from the DTO is shown at once and may later be
            // replaced by the fetched count.
            if (patient.MedicationCount > 0)
            {
                this.medicationButton.ShowUIManager(true);

                this.FetchMedicationIdsAsync(patient.Id).ContinueWith(this.OnMedicationIdsLoaded);

                this.medicationButton.SelectedAmount = patient.MedicationCount;
            }

            // isInitialized is true only while the block checkbox and the form title are set, and
            // is reset straight afterwards.
            this.isInitialized = true;
            this.blockPatientCheck.Checked = patient.Blocked;
            this.SetFormTitle(CommentPermissions.Write);
            this.isInitialized = false;

            this.busyIndicator.SetAdornerVisible(this.HasPatientComment(patient.Id));
            // The handler is detached so that setting Checked from loaded data does not run
            // OnSaveAsync. It is reattached right after.
            this.invoiceAddressCheck.CheckedChanged -= this.OnSaveAsync;
            this.invoiceAddressCheck.Checked = patient.FillAddressClient;
            this.invoiceAddressCheck.CheckedChanged += this.OnSaveAsync;
            this.clientContext.SelectedId = patient.ClientId;
            this.clientContext.SetValidState(patient.ClientStatus, string.Empty);

            // The unit is selected only when the lookup holds a row with that key. Otherwise the
            // lookup keeps its current selection.
            if (patient.UnitId.HasValue)
            {
                if (this.guarantorLookup.HasRowWithKey(patient.UnitId.Value))
                {
                    this.guarantorLookup.SelectedId = patient.UnitId;
                }
            }

            // isLoading is raised just for the RoomId assignment, and only when the patient has a
            // unit id.
            this.isLoading = patient.UnitId.HasValue;
            this.clientLookup.EditValue = patient.RoomId;
            this.isLoading = false;

            // A null PrimaryPhysicianActive is treated the same as active when choosing the text
            // passed to SetValidState.
            var physician = patient.PrimaryPhysicianActive == null || patient.PrimaryPhysicianActive.Value ? ResourceStrings.GetString2(150852) : ResourceStrings.GetString2(321104);
            this.invoiceAddressField.SelectedId = patient.PrimaryPhysicianId;
            this.invoiceAddressField.SetValidState(patient.PrimaryPhysicianActive, physician);

            this.addressSearchField.SelectedId = patient.CitizenOfId;
            this.insuranceLookup.SelectedId = patient.LanguageId;
            this.alertsField.SelectedId = patient.SexualOrientationId;
            this.commentsField.SelectedId = patient.GenderIdentityId;

            this.addressControl.Fill(patient.Address, patient.ZipCodeExtra, patient.ZipCodeId, patient.CityId, patient.StateId, patient.CountryId);
            // The address editor is locked when the address is taken from the client.
            this.addressControl.Enabled = !patient.FillAddressClient;
            // cachedId keeps the id of the patient now shown in the form.
            this.cachedId = patient.Id;
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Creates a patient service on each call and asks whether a comment exists for the id. The
        /// result controls the busy indicator's adorner.
        /// </summary>
        private bool HasPatientComment(int patientId)
        {
            IPatientServices patientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientServices>();
            return patientService.ExistPatientComment(patientId);
        }

        /// <summary>
        /// Runs DiagnosisLoader.GetDiagnosisCodes on the thread pool and returns the task without
        /// waiting for it.
        /// </summary>
        private Task<IList<int>> FetchPatientIdsAsync(int patientId)
        {
            var task = Task.Run<IList<int>>(new DiagnosisLoader { patientId = patientId }.GetDiagnosisCodes);

            return task;
        }

        /// <summary>
        /// Reading Result rethrows a faulted load as AggregateException on the continuation thread.
        /// The count is written through the UI-thread invoke, like the call that shows the button.
        /// </summary>
        private void OnPatientIdsLoaded(Task<IList<int>> task)
        {
            IList<int> ids = task.Result;

            // An empty result leaves the diagnoses button untouched. Showing the button and
            // setting its count are two separate UI-thread invokes.
            if (ids.Any())
            {
                this.InvokeOnUiThread3(new Action(this.ShowProgress));

                this.InvokeOnUiThread3(() => this.diagnosesButton.SelectedAmount = ids.Count());
            }
        }

        private void ShowProgress()
        {
            this.diagnosesButton.ShowUIManager(true);
        }

        /// <summary>
        /// Runs the medication and comment load on the thread pool and returns the unawaited task,
        /// which resolves to a pair of id sequences.
        /// </summary>
        private Task<Tuple<IEnumerable<int>, IEnumerable<int>>> FetchMedicationIdsAsync(int patientId)
        {
            var task = Task.Run<Tuple<IEnumerable<int>, IEnumerable<int>>>(new MedicationIdsFetcher { PatientId = patientId }.LoadMedicationsAndComments);

            return task;
        }

        /// <summary>
        /// Only the first item of the pair, the medication ids, is used here. This runs on the
        /// continuation thread, so the count is set through an invoke; a faulted task throws when
        /// Result is read.
        /// </summary>
        private void OnMedicationIdsLoaded(Task<Tuple<IEnumerable<int>, IEnumerable<int>>> task)
        {
            var medicationIds = task.Result.Item1;
            this.InvokeOnUiThread3(() => this.medicationButton.SelectedAmount = medicationIds.Count());
        }

        /// <summary>
        /// Builds one EnumItem for every Ethnicity value, then adds the blank item.
        /// </summary>
        private void LoadEthnicityItems()
        {
            var ethnics = Enum.GetValues(typeof(Ethnicity)).Cast<Ethnicity>();

            var lethnics = ethnics.Select(x => new EnumItem(EnumHelper.ValueToString(x), x)).ToList();
            this.languageCombo.Properties.CharacterCasing = CharacterCasing.Upper;
            this.languageCombo.Properties.Items.AddRange(lethnics);
            // Inserted after AddRange so the blank item lands at index 0, the position that
            // SavePatientFromForm maps to null.
            this.languageCombo.Properties.Items.Insert(0, new EnumItem(string.Empty));
        }

        /// <summary>
        /// With text editing disabled, only items from titleOptions can be chosen. That keeps
        /// SelectedItem a list string when SavePatientFromForm casts it.
        /// </summary>
        private void ConfigureGenderEditor()
        {
            this.genderCombo.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.genderCombo.Properties.CharacterCasing = CharacterCasing.Upper;
            this.genderCombo.Properties.Items.AddRange(this.titleOptions);
        }

        /// <summary>
        /// Same setup as the gender editor, filled from raceOptions. Its value is saved to Race.
        /// </summary>
        private void ConfigureRaceEditor()
        {
            this.ethnicityCombo.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.ethnicityCombo.Properties.CharacterCasing = CharacterCasing.Upper;
            this.ethnicityCombo.Properties.Items.AddRange(this.raceOptions);
        }

        /// <summary>
        /// Same setup, filled from ethnicityOptions. Its value is saved to CivilStatus.
        /// </summary>
        private void ConfigureCivilStatusEditor()
        {
            this.raceCombo.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.raceCombo.Properties.CharacterCasing = CharacterCasing.Upper;
            this.raceCombo.Properties.Items.AddRange(this.ethnicityOptions);
        }

        /// <summary>
        /// Replaces the room lookup's data source with the given client's rooms, sorted by Name.
        /// </summary>
        private void LoadRoomsForClient(int clientId)
        {
            using (RoomService roomService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RoomService>())
            {
                // ToList materializes the rooms before the using block disposes the service, so
                // the lookup never enumerates a disposed service.
                this.clientLookup.Properties.DataSource = roomService.GetAllByClient(clientId).OrderBy(p => p.Name).ToList();
            }
        }
    }
}
