/*
 * Fills the client and language lookups, loads the selected client's address when printing is
 * checked, and opens the requisition and patient-selection dialogs. Each lookup loader fetches
 * every record, binds a filter method from its holder object, calls Delete and then awaits
 * LoadAsync. FetchClientAsync runs the client load on a pool thread and sends the results back to
 * the UI thread. The three dialog launchers share one pattern: show a locked splash, validate
 * RowLimit as a patient id, create the dialog once and keep it in a field, then close the splash
 * on both branches.
 */
using System;
using System.Threading.Tasks;

using DevExpress.XtraSplashScreen;

using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class ExpressBindings : EntityEditForm
    {
        /// <summary>
        /// Created on the first ShowExpressRequisition call that passes validation, then reused by
        /// later calls.
        /// </summary>
        private ExpressOrderRequisitionForm expressRequisitionForm;
        /// <summary>
        /// Declared async void, so callers cannot await the load or see its exceptions.
        /// </summary>
        private async void LoadClients()
        {
            var clientEntry = new ClientEntry();

            var clientService = GlobalConfiguration.Current.Services
                                                   .Get<IProviderService>()
                                                   .Create<ClientService>();

            // GetAll runs on the calling thread before the first await, so a slow fetch blocks the
            // UI.
            clientEntry.clients = clientService.GetAll();

            this.clientLookup.SetFormType(typeof(ClientEditForm))
                             .BindList<ClientDTO>(clientEntry.ApplyClientFilter);

            this.clientLookup.Delete();

            await this.clientLookup.LoadAsync();
        }

        private async void LoadLanguages()
        {
            var languageEntry = new LanguageEntry();

            var languageService = GlobalConfiguration.Current.Services
                                                     .Get<IProviderService>()
                                                     .Create<LanguageService>();

            // Like the client list, this fetch happens before binding, so the filter method has
            // data when LoadAsync calls it.
            languageEntry.Languages = languageService.GetAll();

            this.referringLookup.BindList<LanguageDTO>(languageEntry.FilterLanguages);

            this.referringLookup.Delete();

            await this.referringLookup.LoadAsync();
        }

        private async Task FetchClientAsync()
        {
            var cacheScope = new CacheClearScope();
            cacheScope.Owner = this;
            cacheScope.ClientId = this.clientLookup.SelectedId;

            // Addresses load only when both conditions hold. For example, no selected client
            // (SelectedId null) or an unchecked printCheck both lead to ClearAllCaches.
            if (cacheScope.ClientId.HasValue && this.printCheck.Checked)
            {
                var loadScope = new ClientLoadScope();
                loadScope.Cache = cacheScope;
                loadScope.Service = GlobalConfiguration.Current.Services
                                                       .Get<IProviderService>()
                                                       .Create<ClientService>();

                // The service is disposed when this block ends, after the load and the UI dispatch
                // have been issued.
                using (loadScope.Service)
                {
                    var addressScope = new ClientAddressScope();
                    addressScope.LoadScope = loadScope;

                    // LoadClient runs off the UI thread. Its result is stored on addressScope
                    // before FillAddress reads it on the UI thread.
                    addressScope.Client = await Task.Run<ClientDTO>(addressScope.LoadScope.LoadClient);

                    this.InvokeOnUiThread3(addressScope.FillAddress);
                }
            }
            else
            {
                this.InvokeOnUiThread3(cacheScope.ClearAllCaches);
            }
        }

        private async void ShowRequisition()
        {
            SplashHelper.ShowSplashForm(this, true, true,
                                        ResourceStrings.GetString2(14725),
                                        ResourceStrings.GetString2(404982),
                                        false, false, ParentFormState.Locked);

            // A null RowLimit skips validation entirely and goes straight to closing the splash.
            if (this.RowLimit.HasValue &&
                PatientValidation.ValidatePatientById(this.RowLimit.Value))
            {
                if (this.requisitionForm == null)
                {
                    this.requisitionForm = new OrderRequisitionForm2();
                }

                // The splash is closed before the workflow is awaited, so it does not stay up
                // while the workflow runs.
                SplashHelper.CloseSplash(true);

                await this.requisitionForm.ShowActiveOrdersWorkFlow(this, this.RowLimit.Value);
            }
            else
            {
                // Closing the splash here too keeps a failed validation from leaving the parent
                // form locked.
                SplashHelper.CloseSplash(true);
            }
        }

        private async void ShowExpressRequisition()
        {
            SplashHelper.ShowSplashForm(this, true, true,
                                        ResourceStrings.GetString2(14725),
                                        ResourceStrings.GetString2(405015),
                                        false, false, ParentFormState.Locked);

            if (this.RowLimit.HasValue &&
                PatientValidation.ValidatePatientById(this.RowLimit.Value))
            {
                if (this.expressRequisitionForm == null)
                {
                    this.expressRequisitionForm = new ExpressOrderRequisitionForm();
                }

                // Here, unlike ShowRequisition, the splash stays up until this await completes.
                await this.expressRequisitionForm.ShowRequisitionAsync(this.RowLimit.Value, null);

                SplashHelper.CloseSplash(true);
            }
            else
            {
                SplashHelper.CloseSplash(true);
            }
        }

        private async void ShowSelectPatient()
        {
            SplashHelper.ShowSplashForm(this, true, true,
                                        ResourceStrings.GetString2(14725),
                                        ResourceStrings.GetString2(405060),
                                        false, false, ParentFormState.Locked);

            if (this.RowLimit.HasValue &&
                PatientValidation.ValidatePatientById(this.RowLimit.Value))
            {
                if (this.selectPatientForm == null)
                {
                    // CreateAsync is awaited only once. Later calls reuse the stored form and only
                    // reinitialize its orders.
                    this.selectPatientForm = await SelectPatientForm.CreateAsync();
                }

                await this.selectPatientForm.InitializeOrdersAsync(this.RowLimit.Value);

                // The splash is closed before the tracked dialog is shown, so it does not cover
                // the dialog.
                SplashHelper.CloseSplash(true);

                WinFormsHelpers.ShowDialogTracked(this.selectPatientForm, this);
            }
            else
            {
                SplashHelper.CloseSplash(true);
            }
        }
    }
}
