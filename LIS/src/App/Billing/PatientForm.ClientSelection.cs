/*
 * Handles the client, physician, diagnosis and medication parts of the patient form. Choosing a
 * client reloads the physician lookup, filtered to that client or unfiltered, while a client's
 * units feed the guarantor lookup. Diagnosis and medication editing share one sequence: show a
 * busy splash while loading current selections, close it before a modal picker opens, and on OK
 * reopen it while saving and updating the matching button's count and indicator. Several handlers
 * enable lookups only while clientContext holds a selected id. Closing first runs an optional
 * handler that can cancel it before the base closing logic.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.Button;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class PatientForm : GridForm
    {
        #region PrePhysicians

        #region Support

        /// <summary>
        /// Binds the client's units to guarantorLookup, using UnitEditForm as its edit form, then
        /// returns whether the client has at least one active unit.
        /// </summary>
        private bool LoadClientUnits(int clientId)
        {
            var unitService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<UnitService>();
            var units = unitService.GetAllByClient(clientId);

            guarantorLookup.SetFormType(typeof(UnitEditForm)).BindList<UnitDTO>(editor => editor.SetSource(units));
            guarantorLookup.Delete();
            // The result comes from a separate repository query over active Unit rows, not from
            // the list just bound, so the two can differ if the service returns inactive units.
            return HasUnitForClient(clientId);
        }

        private bool HasUnitForClient(int clientId)
        {
            // A unit of work is opened and disposed for this single existence check.
            using (IUnitOfWork uow = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                return uow.GetRepository<Unit>().GetActives().Any(s => s.ClientId == clientId);
            }
        }

        /// <summary>
        /// A null clientId loads every physician; a value loads only that client's physicians.
        /// </summary>
        private void LoadPhysicians(int? clientId)
        {
            var prePhysicians = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PhysicianService>();
            IEnumerable<PhysicianDTO> physicians;

            if (clientId != null)
            {
                physicians = prePhysicians.GetAllByClient(clientId.Value);
            }
            else
            {
                physicians = prePhysicians.GetAll();
            }

            // The list is already in memory, so AsQueryable wraps it rather than querying the
            // database again.
            invoiceAddressField.SetFormType(typeof(ContactFilterBuilder)).BindFeedback<PhysicianDTO>(source => source.WithQuery(physicians.AsQueryable()));
            invoiceAddressField.Delete();
        }

        /// <summary>
        /// Builds a numeric code from two random parts joined as text.
        /// </summary>
        private static string GenerateRandomCode()
        {
            Random random = new Random();
            // Next excludes its upper bound, so number falls in 10000000..99999998 and suffix in
            // 10..98. For example, 12345678 and 42 give "1234567842", always ten digits.
            int number = random.Next(10000000, 99999999);
            int suffix = random.Next(10, 99);
            // InvariantCulture keeps the digits free of culture-specific formatting.
            return number.ToString(CultureInfo.InvariantCulture) + suffix.ToString(CultureInfo.InvariantCulture);
        }

        #endregion

        #region Events

        /// <summary>
        /// Reset makes the code field editable and empty, the opposite of OnNewCodeRequested, which
        /// locks it with a generated value.
        /// </summary>
        private void OnFormReset(object sender, EventArgs e)
        {
            titleEdit.Enabled = true;
            titleEdit.Clear();

            // Client-dependent lookups stay disabled until clientContext has a selected id.
            guarantorLookup.Enabled = clientContext.SelectedId.HasValue;
            clientLookup.Enabled = clientContext.SelectedId.HasValue;
        }

        private void OnNewCodeRequested(object sender, EventArgs e)
        {
            titleEdit.Enabled = false;
            titleEdit.Text = GenerateRandomCode();

            guarantorLookup.Enabled = clientContext.SelectedId.HasValue;
            clientLookup.Enabled = clientContext.SelectedId.HasValue;
            // Unlike reset, this also toggles invoiceAddressCheck by the same rule.
            invoiceAddressCheck.Enabled = clientContext.SelectedId.HasValue;
        }

        private void ResetClientLookup(object sender, EventArgs e)
        {
            // Detaching the handler first keeps the null assignment from raising
            // OnRoomSelectionChanged; it is reattached so later user changes still fire.
            clientLookup.EditValueChanged -= OnRoomSelectionChanged;
            clientLookup.EditValue = null;
            clientLookup.EditValueChanged += OnRoomSelectionChanged;
        }

        private void OnClientSelected(object sender, EventArgs e)
        {
            // The splash covers the physician reload, which can take time, and stays open until
            // the reload finishes.
            SplashHelper.ShowSplashForm(
                this,
                true,
                true,
                ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(110591),
                false,
                false,
                ParentFormState.Unlocked);

            System.Nullable<int> id = clientContext.SelectedId;

            // The client filter applies only when a client is selected and allPhysiciansCheck is
            // checked; in every other case the full physician list is loaded. Both branches reload
            // the field before rebinding it.
            if (id != null && allPhysiciansCheck.Checked)
            {
                invoiceAddressField.Reload();
                this.LoadPhysicians(id);
            }
            else
            {
                invoiceAddressField.Reload();
                this.LoadPhysicians(null);
            }
            SplashHelper.CloseSplash(true);
        }

        #endregion

        #endregion

        #region Diagnosticos

        /// <summary>
        /// Loads the patient's saved diagnosis ids into the picker and, on OK, saves the new
        /// selection.
        /// </summary>
        private void EditDiagnoses(int patientId)
        {
            SplashHelper.ShowSplashForm(
                this,
                true,
                true,
                ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(321157),
                false,
                false,
                ParentFormState.Unlocked);

            using (DiagnosisPickerForm newForm = new DiagnosisPickerForm(null, 0))
            {
                using (DiagnosisService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisService>())
                {
                    IList<int> patientDiangosis = service.GetByPatient(patientId);

                    // With no saved diagnoses the picker opens with nothing preselected.
                    if (patientDiangosis.Count > 0)
                    {
                        newForm.SetSelectedIds(patientDiangosis);
                    }
                    newForm.StartPosition = FormStartPosition.CenterParent;
                    // The splash is closed before the modal dialog opens so it does not sit over
                    // the picker.
                    SplashHelper.CloseSplash(true);

                    // Cancelling the dialog leaves the stored diagnoses and the button untouched.
                    if (WinFormsHelpers.ShowDialogTracked(newForm, this) == DialogResult.OK)
                    {
                        SplashHelper.ShowSplashForm(
                            this,
                            true,
                            true,
                            ResourceStrings.GetString2(14725),
                            ResourceStrings.GetString2(321208),
                            false,
                            false,
                            ParentFormState.Unlocked);

                        // The selection is copied into a list once, so the save, the count and the
                        // Any check all see the same items.
                        IList<int> selectedItems = newForm.GetSelectedIds().ToList();

                        service.UpdatePatients(patientId, selectedItems);
                        // For example, three chosen diagnoses give a count of 3 and a visible
                        // indicator; an empty selection gives 0 and hides it.
                        diagnosesButton.SelectedAmount = selectedItems.Count();

                        if (selectedItems.Any())
                        {
                            diagnosesButton.ShowUIManager(true);
                        }
                        else
                        {
                            diagnosesButton.ShowUIManager(false);
                        }

                        SplashHelper.CloseSplash(true);
                    }
                }
            }
        }

        #endregion

        #region Formulas

        /// <summary>
        /// Same flow as EditDiagnoses, but the current selections come from the patient's
        /// Medications through PatientService.
        /// </summary>
        private void EditMedications(int patientId)
        {
            SplashHelper.ShowSplashForm(
                this,
                true,
                true,
                ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(321251),
                false,
                false,
                ParentFormState.Unlocked);

            using (MedicationPickerForm newForm = new MedicationPickerForm())
            {
                using (PatientService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientService>())
                {
                    PatientDTO patientDto = service.GetById(patientId);

                    // With no patient found, the splash is closed before returning so it does not
                    // stay open.
                    if (patientDto == null)
                    {
                        SplashHelper.CloseSplash(true);
                        return;
                    }

                    if (patientDto.Medications.Any())
                    {
                        var medications = patientDto.Medications.ToList();
                        newForm.SetSelectedIds(medications);
                    }

                    SplashHelper.CloseSplash(true);

                    newForm.StartPosition = FormStartPosition.CenterParent;

                    if (WinFormsHelpers.ShowDialogTracked(newForm, this) == DialogResult.OK)
                    {
                        SplashHelper.ShowSplashForm(
                            this,
                            true,
                            true,
                            ResourceStrings.GetString2(14725),
                            ResourceStrings.GetString2(321304),
                            false,
                            false,
                            ParentFormState.Unlocked);

                        // The ids go straight to the save and then to Count and Any without being
                        // copied into a list first.
                        var selectedItems = newForm.GetSelectedIds();

                        service.UpdateMedications(patientId, selectedItems);
                        medicationButton.SelectedAmount = selectedItems.Count();

                        if (selectedItems.Any())
                        {
                            medicationButton.ShowUIManager(true);
                        }
                        else
                        {
                            medicationButton.ShowUIManager(false);
                        }

                        SplashHelper.CloseSplash(true);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Regenerates the code and keeps the field locked, without touching any lookup state.
        /// </summary>
        private void OnCodeReset(object sender, EventArgs e)
        {
                titleEdit.Enabled = false;
                titleEdit.Text = GenerateRandomCode();
        }

        /// <summary>
        /// The adorner and both picker buttons' indicators are switched on together and switched
        /// off together in OnSelectionDisabled.
        /// </summary>
        private void OnSelectionEnabled(object sender, EventArgs e)
        {
            busyIndicator.SetAdornerVisible(true);
            diagnosesButton.ShowUIManager(true);
            medicationButton.ShowUIManager(true);
        }

        private void OnSelectionDisabled(object sender, EventArgs e)
        {
            busyIndicator.SetAdornerVisible(false);
            diagnosesButton.ShowUIManager(false);
            medicationButton.ShowUIManager(false);
        }


        #region Dispose

        /// <summary>
        /// The closing handler runs before the base class, so it can stop the close.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {

            this.closingHandler?.Invoke(this, e);

            // When the handler cancels, base.OnFormClosing is skipped, so the base class's
            // FormClosing event is not raised for this attempt.
            if (e.Cancel == true)
            {
                return;
            }

            base.OnFormClosing(e);
        }

        #endregion
    }
}
