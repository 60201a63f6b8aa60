/*
 * Handles the patient form's events for edit mode and row selection, checks required fields before
 * a save, clears the form, and stops a save when the SSN already belongs to another patient.
 * ValidatePatient marks each failing field and sets a shared ValidationState flag.
 * CheckDuplicateSsn sits behind both pre-save events and can open the matching patient in a second
 * PatientForm. ResetForm returns every input to its empty state and regenerates the title code.
 * After a successful save, the saved patient's Id is passed to ShowAlert.
 */
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using LIS.Services.Setting;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.LIS.Environment;
using System;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class PatientForm : GridForm
    {
        #region EventHandler

        private void OnModeChanged(object sender, ModeHolder e)
        {
            // Only the Write mode changes anything; every other mode leaves the controls as they
            // are.
            if (e.Mode != CommentPermissions.Write)
                return;

            titleEdit.Enabled = false;
            // The address editor is usable only while invoiceAddressCheck is unchecked, so it
            // follows that box at the moment the mode switches.
            addressControl.Enabled = !invoiceAddressCheck.Checked;
        }

        private void OnRowSelectionChanged(object sender, SelectedRowsEventArgs e)
        {
            int selectedRows = e.SelectedRows;

            // With three rows selected, selectedRow is true and selectOneRow is false, so the
            // first three commands are enabled and the second three are disabled.
            bool selectOneRow = ((selectedRows == 1));
            bool selectedRow = selectedRows > 0;

            reportGrid.ApplyItemAvailability(selectedRow, new[]
            {
                ResourceStrings.GetString2(304453),
                ResourceStrings.GetString2(304504),
                ResourceStrings.GetString2(304541)
            });
            reportGrid.ApplyItemAvailability(selectOneRow, new[]
            {
                ResourceStrings.GetString2(304586),
                ResourceStrings.GetString2(147819),
                ResourceStrings.GetString2(304603)
            });
        }

        private void OnSelectedClientChanged(object sender, EventArgs e)
        {
            // Requires SelectedId to hold a value, because reading .Value on an empty nullable
            // throws InvalidOperationException.
            EditMedications(SelectedId.Value);
        }

        private void OnSelectedPhysicianChanged(object sender, EventArgs e)
        {
            // Has the same precondition as the client handler: SelectedId must not be null.
            EditDiagnoses(SelectedId.Value);
        }

        #endregion

        #region Validation

        /// <summary>
        /// Every check runs even after an earlier one fails, so all bad fields get marked in one
        /// pass; HasErrors is only ever set to true here, never cleared.
        /// </summary>
        private void ValidatePatient(ValidationState state)
        {
            // If no stored setting exists, a default PatientSetting is used, so the optional
            // checks below follow its default flags.
            PatientSetting settings = SettingsStore.LoadSetting<PatientSetting>() ?? new PatientSetting();

            if (string.IsNullOrWhiteSpace(firstNameEdit.Text))
            {
                SetFieldError(firstNameEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }

            if (string.IsNullOrWhiteSpace(lastNameEdit.Text))
            {
                SetFieldError(lastNameEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }

            if (!clientContext.SelectedId.HasValue)
            {
                SetFieldError(clientContext, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }

            if (guarantorRequired)
            {
                if (!guarantorLookup.SelectedId.HasValue)
                {
                    SetFieldError(guarantorLookup, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    state.HasErrors = true;
                }
            }

            if (settings.Gender)
            {
                // Index 0 counts as no choice, just like a null selection.
                if (genderCombo.SelectedItem == null || genderCombo.SelectedIndex == 0)
                {
                    SetFieldError(genderCombo, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    state.HasErrors = true;
                }
            }

            if (settings.Address)
            {
                // Any error display for the address is left to addressControl; this line only
                // records the failure in state.
                if (addressControl.Validate() == AccessFlags.Read)
                    state.HasErrors = true;
            }

            if (settings.Phone)
            {
                if (string.IsNullOrWhiteSpace(phoneEdit.Text))
                {
                    SetFieldError(phoneEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    state.HasErrors = true;
                }
            }

            if (settings.Email)
            {
                if (string.IsNullOrWhiteSpace(alternateEmailEdit.Text))
                {
                    SetFieldError(alternateEmailEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    state.HasErrors = true;
                }
            }

            if (settings.BirthDate)
            {
                if (!birthDateAge.Value.HasValue)
                {
                    SetFieldError(birthDateAge, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    state.HasErrors = true;
                }
            }

            if (settings.PrimaryPhysician)
            {
                // Controlled by the PrimaryPhysician setting, but the field that is checked is
                // invoiceAddressField.
                if (!invoiceAddressField.SelectedId.HasValue)
                {
                    SetFieldError(invoiceAddressField, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    state.HasErrors = true;
                }
            }

            var client = clientContext.CurrentDataObject as ClientDTO;
            // This runs even when the client is missing, but a null CurrentDataObject skips it. An
            // inactive client puts a second error on clientContext, with the ClientInactive text.
            if (client != null && !client.Active)
            {
                SetFieldError(clientContext, ReviewStage.Submitted, Resources.ClientInactive, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }
        }

        #endregion

        #region Reset

        private void ResetForm(object sender, EventArgs e)
        {
            // The title is regenerated unless the command bar is in Delete permission mode.
            if (commandBar.Permissions != CommentPermissions.Delete)
            {
                titleEdit.Clear();
                titleEdit.Text = GenerateRandomCode();
            }

            lastNameEdit.Clear();
            firstNameEdit.Clear();
            initialsEdit.Clear();
            emailEdit.Clear();
            birthDateAge.Clear();
            genderCombo.EditValue = null;
            ethnicityCombo.EditValue = null;
            forenameEdit.Clear();
            raceCombo.EditValue = null;
            languageCombo.EditValue = null;
            phoneEdit.Clear();
            faxEdit.Clear();
            mobileEdit.Clear();
            alternateEmailEdit.Clear();
            addressEdit.Clear();
            occupationEdit.Clear();
            addressControl.ClearAll();
            homePhoneEdit.Clear();
            clientContext.SelectedId = null;
            invoiceAddressField.SelectedId = null;

            if (allPhysiciansCheck.Checked)
                LoadPhysicians(null);

            // The handler is detached while Checked is set to false, so OnClientSelected does not
            // run for this reset; it is attached again right after.
            allPhysiciansCheck.CheckedChanged -= OnClientSelected;
            allPhysiciansCheck.Checked = false;
            allPhysiciansCheck.CheckedChanged += OnClientSelected;

            invoiceAddressCheck.Checked = false;
            invoiceAddressCheck.Enabled = false;

            // isInitialized is true only while blockPatientCheck is being unchecked and is false
            // again straight afterwards.
            isInitialized = true;
            blockPatientCheck.Checked = false;
            isInitialized = false;

            clientLookup.EditValue = null;
            clientLookup.Enabled = false;
            pendingRoomId = null;
            guarantorLookup.SelectedId = null;
            guarantorLookup.Enabled = false;
            addressSearchField.SelectedId = null;
            insuranceLookup.SelectedId = null;
            alertsField.SelectedId = null;
            commentsField.SelectedId = null;
            busyIndicator.ClearComments();
            diagnosesButton.ShowUIManager(false);
            medicationButton.ShowUIManager(false);
            cachedId = 0;
        }

        #endregion

        #region Custom Validation

        private void OnBeforeSave(EntityVetoEventArgs<Patient> e)
        {
            // Both pre-save events use the same duplicate check; true cancels the save.
            e.Cancel = CheckDuplicateSsn(e.Entity);
        }

        private void OnBeforeEntitySave(EntityCancelRequestEventArgs<Patient> e)
        {
            e.Cancel = CheckDuplicateSsn(e.Entity);
        }

        /// <summary>
        /// Returns true to cancel a save. That happens only when the SSN is non-empty and the
        /// service reports a positive patient id that differs from SelectedId. An empty SSN, a null
        /// or zero result, or a match on the patient being edited all return false.
        /// </summary>
        private bool CheckDuplicateSsn(Patient entity)
        {
            if (!string.IsNullOrEmpty(entity.SSN))
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientService>())
                {
                    const int exceptId = 0;

                    int? existingPatientId = service.HasPatientSocialSecurityNumber(entity.SSN);
                    // A null result makes this comparison false, so "not found" lets the save go
                    // ahead.
                    if (existingPatientId > exceptId)
                    {
                        // Example: the service returns 42 and SelectedId is 7, so a different
                        // patient already has this SSN and the save is cancelled. If SelectedId is
                        // 42, the record is matching itself and the save continues.
                        if (SelectedId != existingPatientId)
                        {
                            // Whether the user answers Yes or No, the save is still cancelled; Yes
                            // only opens the existing record as well.
                            if (MessageDialogs.ShowMessage(
                                    Resources.PatientSnnMatch, null, ResourceStrings.GetString2(304792), null,
                                    ReviewStage.Submitted, MessageBoxButtons.YesNo, "", this, SwitchState.Off) ==
                                DialogResult.Yes)
                            {
                                // The splash stays up while the second form is built and closes
                                // just before that form is shown.
                                SplashHelper.ShowSplashForm(this, true, true,
                                    ResourceStrings.GetString2(14725), ResourceStrings.GetString2(163791),
                                    false, false, ParentFormState.Locked);

                                // The form is filtered to the matching patient's id and is
                                // disposed by the using block once its dialog closes.
                                using (var patientEditForm = new PatientForm(patient => patient.Id == existingPatientId.Value))
                                {
                                    SplashHelper.CloseSplash(true);
                                    WinFormsHelpers.ShowDialogTracked(patientEditForm, this);
                                }
                            }

                            return true; // cancel the saving of new record
                        }
                    }
                }
            }

            return false; // don't cancel the save
        }

        #endregion

        #region After Save Method

        private void OnPatientSaved(Patient patient)
        {
            ShowAlert(patient.Id);
        }

        #endregion
    }
}
