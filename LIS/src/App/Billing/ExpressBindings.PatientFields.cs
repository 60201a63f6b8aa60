/*
 * Copies a patient's details between a PatientDetails object and this billing form's controls, and
 * loads related counts in the background. WriteToForm fills the controls, then starts background
 * loads of order ids and, when needed, medications; their continuations push the counts back onto
 * the UI. ReadFromForm copies control values back into the object and, for an existing patient
 * whose gender or birth date changed, marks that patient's orders for charge recalculation.
 * Controls map to fields by the pairing in these two methods, so addressEdit carries SSN and
 * cityEdit carries Fax, and a change to one method must be mirrored in the other. The
 * initialization helpers fill the combos that both methods read, and the common helpers load room
 * and unit lists for a client.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using LIS.Enums;
using LIS.Express.Forms.MasterFiles.PatientForTesting;
using LIS.Services.Setting;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

#endregion

namespace App.Billing
{
    internal partial class ExpressBindings : EntityEditForm
    {
        #region BusinessLogic

        /// <summary>
        /// isNewPatient only gates the recalculation step at the end; all fields are copied in
        /// either case.
        /// </summary>
        private void ReadFromForm(PatientDetails patient, bool isNewPatient)
        {
            patient.Code = patientNameEdit.Text;
            patient.FirstName = firstNameEdit.Text;
            patient.LastName = lastNameEdit.Text;
            patient.MiddleName = middleNameEdit.Text;
            patient.NickName = suffixEdit.Text;

            var birthDate = birthDateControl.Value;
            // The change is computed before patient.BirthDate is overwritten, so it compares the
            // stored value with the control's value. If both are null, the result is false. If the
            // stored value is 1990-01-01 and the new value is null, it is true. If both are
            // 1990-01-01, Compare returns 0 and the result is false.
            bool birthDateChanged = (patient.BirthDate != null || birthDate != null) &&
                     (birthDate == null ||
                      (patient.BirthDate == null || DateTime.Compare(birthDate.Value, patient.BirthDate.Value) != 0));
            patient.BirthDate = birthDate;
            String gender = (String)genderCombo.SelectedItem;
            // The comparison ignores case, so "m" against a stored "M" is no change. Two nulls
            // compare equal, while a null against a value counts as a change.
            bool genderChanged = String.Compare(patient.Gender, gender, StringComparison.CurrentCultureIgnoreCase) != 0;
            patient.Gender = gender;
            patient.Race = (string)raceCombo.SelectedItem;
            patient.CivilStatus = (string)ethnicityCombo.SelectedItem;
            patient.SSN = addressEdit.Value;
            patient.Phone = phoneEdit.Value;
            patient.Mobile = faxEdit.Value;
            patient.Fax = cityEdit.Value;
            patient.Email = emailEdit.Text;
            patient.Bed = streetEdit.Text;
            patient.Address = addressControl.Address;
            patient.StateIdentification = occupationEdit.Text.Trim();
            patient.FillAddressClient = printCheck.Checked;
            patient.MedicalRecordId = zipEdit.Text;
            patient.CountryId = addressControl.CountryId;
            patient.StateId = addressControl.StateId;
            patient.CityId = addressControl.CityId;
            patient.ZipCodeId = addressControl.ZipCodeId;
            patient.ZipCodeExtra = addressControl.ZipCodeExtra;
            patient.ClientId = (int)clientLookup.SelectedId;
            patient.RoomId = (int?)countyLookup?.EditValue;
            patient.UnitId = generateCodeButton?.SelectedId;
            patient.PrimaryPhysicianId = physicianLookup.SelectedId;
            patient.CitizenOfId = guarantorLookup.SelectedId;
            patient.LanguageId = referringLookup.SelectedId;
            // Index 0 is the blank item that FillEthnicityItems inserts, so choosing it, or having
            // no selection, stores null instead of an Ethnicity.
            patient.Ethnicity = stateCombo.SelectedItem != null && stateCombo.SelectedIndex > 0 ? (Ethnicity?)((EnumItem)stateCombo.EditValue).Value : null;
            patient.Blocked = allowGrayedCheck.Checked;

            // A new patient is skipped here even if the values differ. Otherwise recalculation
            // needs a loaded license setting with the Billing module enabled. The ChargeService is
            // created through the provider service and disposed after it marks the patient's
            // orders.
            if (!isNewPatient && (genderChanged || birthDateChanged))
            {
                LicenseSetting licenseSetting = SettingsStore.LoadSetting<LicenseSetting>();
                if (licenseSetting != null &&
                    licenseSetting.IsFeatureEnabled(LicenseModule.Billing))
                {
                    using (var chargeService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                            .Create<MIVITIX.Core.BusinessLogic.Services.Billing.Charges.ChargeService>())
                        chargeService.MarkOrderRecalculateByPatient(patient.Id);
                }
            }
        }

        private void WriteToForm(PatientDetails patient)
        {
            // Keeps the shown patient in the form's patientDetails field before any control is
            // filled.
            patientDetails = patient;
            patientNameEdit.Text = patient.Code;
            lastNameEdit.Text = patient.LastName;
            firstNameEdit.Text = patient.FirstName;
            middleNameEdit.Text = patient.MiddleName;
            suffixEdit.Text = patient.NickName;
            birthDateControl.Value = patient.BirthDate;
            genderCombo.EditValue = patient.Gender;
            raceCombo.EditValue = patient.Race;
            occupationEdit.Text = patient.StateIdentification;
            stateCombo.EditValue = patient.Ethnicity != null ? new EnumItem(MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(patient.Ethnicity.Value, true), patient.Ethnicity.Value) : null;
            ethnicityCombo.EditValue = patient.CivilStatus;
            addressEdit.Text = patient.SSN;
            phoneEdit.Text = patient.Phone;
            faxEdit.Text = patient.Mobile;
            cityEdit.Text = patient.Fax;
            emailEdit.Text = patient.Email;
            streetEdit.Text = patient.Bed;
            zipEdit.Text = patient.MedicalRecordId;

            // The load runs on the thread pool, and ShowOrderCount runs as its continuation, so
            // this method returns before the count is known.
            var orderTask = LoadOrderIdsAsync(patient.Id).ContinueWith(ShowOrderCount);

            // Medication ids are fetched only when the stored count is positive. The button shows
            // that stored count at once, and ShowMedicationCounts later replaces it with the
            // loaded count.
            if (patient.MedicationCount > 0)
            {
                addQuantityButton.ShowUIManager(true);
                var medicationTask = LoadMedicationsAsync(patient.Id).ContinueWith(ShowMedicationCounts);
                addQuantityButton.SelectedAmount = patient.MedicationCount;
            }

            // The flag is true only for the duration of this one check assignment, bracketing the
            // change event it raises.
            isSuppressingCheckEvents = true;
            allowGrayedCheck.Checked = patient.Blocked;
            isSuppressingCheckEvents = false;

            // Clears the old comments, sets the five comment fields, and refreshes the badge once
            // after all of them are set.
            commentService.ClearComments();
            commentService.SetField(ResourceStrings.GetString2(304687), patient.RequisitionsComment);
            commentService.SetField(ResourceStrings.GetString2(281691), patient.OrderEntryAlert);
            commentService.SetField(ResourceStrings.GetString2(304726), patient.StatementsComment);
            commentService.SetField(ResourceStrings.GetString2(304761), patient.InvoicesComment);
            commentService.SetField(ResourceStrings.GetString2(281722), patient.OtherComment);
            commentService.RefreshBadge();
            OnPatientLoaded(patient);
            printCheck.Checked = patient.FillAddressClient;
            clientLookup.SelectedId = patient.ClientId;
            generateCodeButton.SelectedId = patient.UnitId;
            isInitialized = patient.UnitId.HasValue;
            countyLookup.EditValue = patient.RoomId;
            isInitialized = false;
            physicianLookup.SelectedId = patient.PrimaryPhysicianId;
            // Passes the physician's active flag with a resource text to mark the lookup valid or
            // not. The returned state is kept in a local only.
            var physicianState = physicianLookup.SetValidState(patient.PrimaryPhysicianActive, ResourceStrings.GetString2(304799));
            guarantorLookup.SelectedId = patient.CitizenOfId;
            referringLookup.SelectedId = patient.LanguageId;
            addressControl.Fill(patient.Address, patient.ZipCodeExtra, patient.ZipCodeId, patient.CityId, patient.StateId, patient.CountryId);
            // Stores the patient id as the last step, after every control has been filled.
            saveStage = patient.Id;
        }

        private Task<IList<int>> LoadOrderIdsAsync(int patientId)
        {
            // GetDiagnosisIds from a DiagnosisLookup seeded with the patient id runs on the thread
            // pool and supplies the ids for ShowOrderCount.
            var task = Task.Run<IList<int>>(new DiagnosisLookup { patientId = patientId }.GetDiagnosisIds);

            return task;
        }

        private void ShowOrderCount(Task<IList<int>> task)
        {
            // Reading Result rethrows any fault from the background load, wrapped in an
            // AggregateException, inside this continuation.
            var orderIds = task.Result;

            // With no ids the diagnosis button is left unchanged, so it stays as it was before the
            // load.
            if (orderIds.Any())
            {
                // Showing the button and setting the amount below are sent to the UI thread.
                InvokeOnUiThread3(() => diagnosisButton.ShowUIManager(true));
                InvokeOnUiThread3(() => diagnosisButton.SelectedAmount = orderIds.Count());
            }
        }

        private Task<Tuple<IEnumerable<int>, IEnumerable<int>>> LoadMedicationsAsync(int patientId)
        {
            // Item1 of the tuple holds medication ids and Item2 holds comment ids, as
            // ShowMedicationCounts reads them.
            return Task.Run<Tuple<IEnumerable<int>, IEnumerable<int>>>(new MedicationLoadContext { patientId = patientId }.GetMedicationsAndComments);
        }

        private void ShowMedicationCounts(Task<Tuple<IEnumerable<int>, IEnumerable<int>>> task)
        {
            var medicationIds = task.Result.Item1;
            var commentIds = task.Result.Item2;

            // Only the button update is marshalled to the UI thread. The comment service calls
            // that follow run on the continuation's thread.
            InvokeOnUiThread3(() => addQuantityButton.SelectedAmount = medicationIds.Count());
            commentService.SetPendingCount(commentIds.Count());
            commentService.RefreshBadge();
        }

        private void OnPatientLoaded(PatientDetails patient)
        {
        }

        #endregion

        #region Initialization

        private void FillEthnicityItems()
        {
            // Builds one EnumItem for each Ethnicity value, carrying its string form and its
            // integer value.
            var ethnicities = Enum.GetValues(typeof(Ethnicity)).Cast<Ethnicity>().Select(ethnicity => new EnumItem(MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString<Ethnicity>(ethnicity, true), (int)ethnicity)).ToList();

            stateCombo.Properties.CharacterCasing = CharacterCasing.Upper;
            stateCombo.Properties.Items.AddRange(ethnicities);
            // The blank entry at index 0 means "no ethnicity", as ReadFromForm checks with
            // SelectedIndex > 0.
            stateCombo.Properties.Items.Insert(0, new EnumItem(""));
        }

        private void ConfigureGenderEdit()
        {
            // With the text editor hidden, users can only pick from the list, so SelectedItem is
            // always one of the added options or null.
            genderCombo.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            genderCombo.Properties.CharacterCasing = CharacterCasing.Upper;
            genderCombo.Properties.Items.AddRange(titleOptions);
        }

        private void ConfigureRaceEdit()
        {
            raceCombo.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            raceCombo.Properties.CharacterCasing = CharacterCasing.Upper;
            raceCombo.Properties.Items.AddRange(genderOptions);
        }

        private void ConfigureCivilStatusEdit()
        {
            ethnicityCombo.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            ethnicityCombo.Properties.CharacterCasing = CharacterCasing.Upper;
            ethnicityCombo.Properties.Items.AddRange(nationalityOptions);
        }
        #endregion

        #region Common

        private void FillRoomList(int clientId)
        {
            // The service is disposed when the using block ends. The rooms are sorted by Name and
            // become countyLookup's data source, whose EditValue ReadFromForm reads as RoomId.
            using (var roomService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<RoomService>())
            {
                var rooms = roomService.GetAllByClient(clientId).OrderBy(room => room.Name).ToList();
                countyLookup.Properties.DataSource = rooms;
            }
        }

        /// <summary>
        /// Rebinds generateCodeButton to the client's units through the scope's filter, calls
        /// Delete on it, and then reports the result of HasActiveClientUnit for the same client.
        /// </summary>
        private bool LoadUnitsForClient(int clientId)
        {
            var unitScope = new UnitFilterScope();
            var unitService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<UnitService>();
            unitScope.Units = unitService.GetAllByClient(clientId);
            generateCodeButton.SetFormType(typeof(UnitEditForm)).BindList<UnitDTO>(unitScope.FilterUnits);
            generateCodeButton.Delete();

            return HasActiveClientUnit(clientId);
        }

        #endregion
    }
}
