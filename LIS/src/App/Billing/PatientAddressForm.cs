/*
 * Applies one address change to a set of patients and then refreshes their billing information to
 * match. There are three modes: copy the client's address, call the zip web code update, or save
 * the address typed in the address control. Each checkbox, while checked, clears and disables the
 * address control and disables the other checkbox. Saving runs the update off the UI thread behind
 * a splash screen and sets DialogResult to OK when it succeeds.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.BusinessLogic.Services.Billing.BillingInformations;
using LIS.Properties;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class PatientAddressForm : ScannerForm
    {
        /// <summary>
        /// Patients to update, enumerated again each time the save handler converts it to an array
        /// or list.
        /// </summary>
        private IEnumerable<int> patientsIds;
        /// <summary>
        /// Set once at construction; decides whether manual entry can be saved and whether
        /// unchecking a checkbox re-enables the address control.
        /// </summary>
        private bool enableAddressControl;

        /// <summary>
        /// InitializeComponent must run first, since it creates the addressControl configured on
        /// the next line.
        /// </summary>
        private PatientAddressForm()
        {
            InitializeComponent();
            addressControl.StateRequirement = SyncMode.Idle;
        }

        public PatientAddressForm(IEnumerable<int> pIds, bool pEnableAddressControl) :
            this()
        {
            patientsIds = pIds;
            enableAddressControl = pEnableAddressControl;
            if (!pEnableAddressControl)
            {
                addressControl.Enabled = false;
            }
        }

        private async void btnAssociate_Click(object sender, EventArgs e)
        {
            try
            {
                using var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientService>();
                using var patientBillingInformationService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientBillingInformationService>();
                // The client-address branch is checked first. If neither checkbox is checked and
                // manual entry is disabled, no branch runs and the dialog still closes with OK
                // without updating anything.
                if (cbIsAddressClient.Checked)
                {
                    SplashHelper.ShowSplashForm(this, true, true, Resources.Processing, Resources.PleaseWait, false, false, ParentFormState.Unlocked);
                    // Patient addresses are written before billing information, because the
                    // billing update copies each patient's own address.
                    await Task.Run(() => service.UpdatePatientAddressSameAsClient(patientsIds.ToArray()));
                    await Task.Run(() => patientBillingInformationService.UpdateBillingInformationMultipleAddressSamePatient(patientsIds.ToArray()));
                }
                else if (cbIsZipWebCode.Checked)
                {
                    SplashHelper.ShowSplashForm(this, true, true, Resources.Processing, Resources.PleaseWait, false, false, ParentFormState.Unlocked);
                    // Awaited directly rather than wrapped in Task.Run, because the service call
                    // is itself asynchronous.
                    await service.UpdatePatientAddressByApi(patientsIds.ToArray());
                    await Task.Run(() => patientBillingInformationService.UpdateBillingInformationMultipleAddressSamePatient(patientsIds.ToArray()));
                }
                else if (enableAddressControl)
                {
                    // A result of AccessFlags.Read leaves the dialog open without saving or
                    // showing the splash.
                    if (addressControl.Validate() != AccessFlags.Read)
                    {
                        SplashHelper.ShowSplashForm(this, true, true, Resources.Processing, Resources.PleaseWait, false, false, ParentFormState.Unlocked);
                        var affectedPatientsQty = await Task.Run(() => service.UpdateMultiplePatientAddress(
                                                [.. patientsIds], addressControl.Address,
                                                addressControl.ZipCodeId.Value, addressControl.ZipCodeExtra,
                                                null, null, null, false)
                        );
                        await Task.Run(() => patientBillingInformationService.UpdateBillingInformationMultipleAddressSamePatient(patientsIds));
                    }
                    else
                    {
                        return;
                    }
                }
                DialogResult = DialogResult.OK;
            }
            catch (InvalidOperationException ioEx)
            {
                // Every InvalidOperationException is logged. Only one whose message contains the
                // inactive zip code text is shown to the user; any other is rethrown.
                LISLogger.WriteErrorLog(ioEx, null);
                if (ioEx.Message.Contains(Resources.ErrorInactiveZipCode))
                    MessageDialogs.ShowMessage(Resources.ErrorInactiveZipCode, ReviewStage.Submitted, MessageBoxButtons.OK, "", this, Array.Empty<object>());
                else throw;
            }
            finally
            {
                // Runs on every path, including the early return before any splash was shown and a
                // rethrown exception.
                SplashHelper.CloseSplash(true);
            }
        }

        private void CbIsAddressClient_CheckedChanged(object sender, EventArgs e)
        {
            // Checking this box clears any typed address so that the two address sources cannot be
            // mixed.
            if (cbIsAddressClient.Checked)
            {
                addressControl.ClearAll();
                addressControl.Enabled = false;
                cbIsZipWebCode.Enabled = false;
            }
            else
            {
                // Unchecking re-enables the address control only when the form was opened with
                // address entry enabled.
                addressControl.Enabled = enableAddressControl;
                cbIsZipWebCode.Enabled = true;
            }
        }

        private void CbIsZipWebCode_CheckedChanged(object sender, EventArgs e)
        {
            if (cbIsZipWebCode.Checked)
            {
                addressControl.ClearAll();
                addressControl.Enabled = false;
                cbIsAddressClient.Enabled = false;
            }
            else
            {
                addressControl.Enabled = enableAddressControl;
                cbIsAddressClient.Enabled = true;
            }
        }
    }
}
