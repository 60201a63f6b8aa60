/*
 * Two async UI handlers run their work behind a splash screen that locks the parent form.
 * SaveWithSplash awaits SaveChangesAsync and then refreshes address enablement.
 * ApplyPatientSelection reacts to the selection in clientContext: it enables dependent controls
 * and, when there is a selection, copies a looked-up phone value, clears the client lookup,
 * reloads rooms and guarantor data, and may reload physicians. It then saves only when the
 * invoice-address check is both enabled and ticked.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class PatientForm : GridForm
    {
        private async void SaveWithSplash()
        {
            // The Locked parent state keeps the user from editing the form while the save runs.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            await this.SaveChangesAsync();
            SplashHelper.CloseSplash(true);
            // This runs only after the save has finished and the splash is closed.
            this.InvokeOnUiThread3(new Action(this.UpdateAddressEnabled));
        }

        private async void ApplyPatientSelection()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110591), false, false, ParentFormState.Locked);
            int? selectedPatientId = this.clientContext.SelectedId;
            // All three controls follow the selection, so a null SelectedId disables each of them.
            this.guarantorLookup.Enabled = selectedPatientId.HasValue;
            this.clientLookup.Enabled = selectedPatientId.HasValue;
            this.invoiceAddressCheck.Enabled = selectedPatientId.HasValue;
            if (selectedPatientId.HasValue)
            {
                // The phone lookup needs both the form's own SelectedId and the context selection.
                if (this.SelectedId.HasValue)
                {
                    var patientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientService>();
                    try
                    {
                        string mriByClient = patientService.GetMRIByClient(this.SelectedId.Value, selectedPatientId.Value);
                        // A null or empty result leaves the current text unchanged.
                        this.homePhoneEdit.Text = string.IsNullOrEmpty(mriByClient) ? this.homePhoneEdit.Text : mriByClient;
                    }
                    finally
                    {
                        if (patientService != null) ((IDisposable)patientService).Dispose();
                    }
                }
                this.clientLookup.EditValue = null;
                this.clientLookup.Properties.DataSource = null;
                this.LoadRoomsForClient(selectedPatientId.Value);

                // The handler is detached so ResetClientLookup doesn't react to these programmatic
                // changes. It is reattached after LoadAsync completes.
                this.guarantorLookup.ValueChanged -= this.ResetClientLookup;
                this.guarantorLookup.Reload();
                this.guarantorLookup.SelectedId = null;
                this.guarantorRequired = this.LoadClientUnits(selectedPatientId.Value);
                await this.guarantorLookup.LoadAsync();
                this.guarantorLookup.ValueChanged += this.ResetClientLookup;
                // The badge shows exactly when LoadClientUnits reported that a guarantor is
                // required.
                this.diagnosisField.BadgeVisible = this.guarantorRequired;
                if (this.allPhysiciansCheck.Checked)
                {
                    this.invoiceAddressField.Reload();
                    this.LoadPhysicians(selectedPatientId);
                }
            }
            else
            {
                this.clientLookup.EditValue = null;
                this.clientLookup.Properties.DataSource = null;
                this.guarantorLookup.Reload();
            }
            // Because Enabled mirrors the selection, this saves only when a selection exists and
            // the box is checked.
            if (this.invoiceAddressCheck.Enabled && this.invoiceAddressCheck.Checked)
            {
                await this.SaveChangesAsync();
            }
            SplashHelper.CloseSplash(true);
        }
    }
}
