/*
 * Methods of the patient grid form that open billing, responsible-party, diagnosis and medication
 * editors and load comments and the invoice address. Slow service work runs inside a splash that
 * locks this form, and some of it runs on pool threads through Task.Run. Results are handed back
 * to the UI through InvokeOnUiThread3 or bound before a dialog opens. Responsible parties are
 * written back only when their dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Services.Setting;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class PatientForm : GridForm
    {
        private async Task ShowBillingInfoAsync(int patientId)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(406458), false, false, ParentFormState.Locked);
            using (var form = await BillingInfoForm.OpenAsync(patientId))
            {
                form.StartPosition = FormStartPosition.CenterParent;
                // The splash closes once the billing form exists and before the dialog shows, so
                // the dialog is not covered by it.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
            }
        }

        private async void ShowAlert(int patientId)
        {
            // A missing stored setting falls back to a default PatientSetting. Each flag is
            // checked on its own, so any mix of the three editors can open, and billing is awaited
            // before diagnoses and medications.
            var settings = SettingsStore.LoadSetting<PatientSetting>() ?? new PatientSetting();
            if (settings.Billing)
            {
                await ShowBillingInfoAsync(patientId);
            }
            if (settings.DxCodes)
            {
                EditDiagnoses(patientId);
            }
            if (settings.Medications)
            {
                EditMedications(patientId);
            }
        }

        private async void EditResponsibleParties()
        {
            var context = new ResponsiblePartiesUpdateContext { Owner = this };
            // Without a selected row the method returns before any splash is shown.
            if (!SelectedId.HasValue)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // The dialog and the patient service are disposed only when the outer block ends, so
            // the service is still open for both the load and the update.
            using (context.Parties = new ResponsiblePartiesDialog())
            using (context.PatientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientService>())
            {
                // The parties load on a pool thread and are sorted by the cached order key before
                // the dialog is filled.
                List<ResponsiblePartyDTO> parties = (await Task.Run(() => context.LoadResponsibleParties()))
                    .OrderBy(DelegateCache.Instance.GetResponsiblePartyOrder)
                    .ToList();
                context.Parties.SetResponsibleParties(parties);
                SplashHelper.CloseSplash(true);

                // Any result other than OK skips the update call, and the splash is reopened only
                // for the write.
                if (WinFormsHelpers.ShowDialogTracked(context.Parties, this) == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                    await Task.Run(() => context.UpdateResponsibleParties());
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        private async Task LoadCommentsAsync()
        {
            var context = new CommentLoader { page = this };
            // The comments are read and bound before the comment dialog opens.
            PatientCommentDTO comments = context.LoadOwnerComments();
            context.comments = comments;
            // Binding runs through InvokeOnUiThread3 so the fields are set on the UI thread.
            InvokeOnUiThread3(context.BindCommentFields);
        }

        private async Task LoadInvoiceAddressAsync()
        {
            var capture = new ClientIdCapture { Owner = this, ClientId = clientContext.SelectedId };
            // The address is loaded only when a client is selected and the invoice-address box is
            // checked; in every other case it is cleared.
            if (capture.ClientId.HasValue && invoiceAddressCheck.Checked)
            {
                var loader = new ClientLoader { Capture = capture };
                using (loader.Clients = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>())
                {
                    var filler = new ClientAddressFiller { Lookup = loader };
                    // The client loads on a pool thread while the service is still in scope, and
                    // the filler keeps the result for the UI-thread fill.
                    ClientDTO client = await Task.Run(() => filler.Lookup.LoadClient());
                    filler.Client = client;
                    InvokeOnUiThread3(filler.FillAddress);
                }
            }
            else
            {
                InvokeOnUiThread3(capture.ClearAddresses);
            }
        }
    }
}
