using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.LIS.Environment;
using System;
namespace App.Billing
{
    internal partial class ExpressBindings : EntityEditForm
    {
        #region Patient Data Loading and Population
        /// <summary>
        /// Runs on every client change, including a cleared selection. async void means any
        /// exception after an await is not observed by the caller and surfaces on the UI thread.
        /// </summary>
        private async void CmbClient_EditValueChanged(object sender, EventArgs e)
        {
            int? _clientId = clientLookup.SelectedId;

            // The dependent inputs follow the selection, so with no client none of them can be
            // used.
            generateCodeButton.Enabled = _clientId.HasValue;
            countyLookup.Enabled = _clientId.HasValue;
            printCheck.Enabled = _clientId.HasValue;

            if (_clientId.HasValue)
            {
                // The record number is looked up only when both RowLimit and a client are set.
                if (RowLimit.HasValue)
                {
                    using PatientService _Service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientService>();
                    string _mri = _Service.GetMRIByClient(RowLimit.Value, _clientId.Value);
                    // An empty or null lookup result keeps whatever is already typed rather than
                    // blanking it.
                    zipEdit.Text = string.IsNullOrEmpty(_mri) == false ? _mri : zipEdit.Text;
                }

                // The dependent list is cleared before its source is refilled, so no value from
                // the previous client stays selected.
                countyLookup.EditValue = null;
                countyLookup.Properties.DataSource = null;
                FillRoomList(_clientId.Value);

                generateCodeButton.Reload();
                // The requirement is read before the awaited load and shown on the organization
                // label's badge only after it finishes.
                requireSecondaryClient = LoadUnitsForClient(_clientId.Value);
                await generateCodeButton.LoadAsync();
                organizationLabel.BadgeVisible = requireSecondaryClient;
            }
            else
            {
                // With no client, the dependent list and the code button are reset the same way,
                // without refilling.
                countyLookup.EditValue = null;
                countyLookup.Properties.DataSource = null;
                generateCodeButton.Reload();
            }

            // Patients reload only when the box is both enabled and checked, which here also means
            // a client is selected.
            if (printCheck.Enabled && printCheck.Checked)
            {
                await FetchClientAsync();
            }
        }
        #endregion

        /// <summary>
        /// Handles the Load All Patients Information.
        /// </summary>
        /// <param name="sender">The control that fired the event.</param>
        private async void btnLoadAllPatients_ClickAsync(object sender, EventArgs e)
        {
            // The busy screen covers the whole load. If FetchClientAsync throws, CloseSplash is
            // not reached.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            await FetchClientAsync();

            SplashHelper.CloseSplash(true);
        }
    }
}
