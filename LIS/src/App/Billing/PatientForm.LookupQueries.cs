/*
 * Fills the form's lookup controls from service data, replaces a patient's responsible parties,
 * and removes a patient's billing information. Each loader gets the IProviderService from the
 * global configuration and creates a service. It hands the service's GetAll result to an ordering
 * or filter object, binds a lookup to that object's method, calls Delete on the lookup and then
 * awaits LoadAsync. The loaders and the billing removal are async void, so callers cannot await
 * them and move on before they finish.
 */
using System;
using System.Threading.Tasks;


using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;

namespace App.Billing
{
    using MIVITIX.Core.BusinessLogic.Services.Locations;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
    using MIVITIX.Core.DataTransferObjects.Locations;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
    using LIS.Properties;

    internal partial class PatientForm : GridForm
    {
        private sealed partial class ResponsiblePartiesUpdateContext
        {
            /// <summary>
            /// Sends the parties in the order GetOrderedResponsibleParties returns them. It reads
            /// Owner.SelectedId.Value, so it expects the owner form to have a selected record.
            /// </summary>
            internal void UpdateResponsibleParties()
            {
                PatientService.UpdateResponsibleParties(Owner.SelectedId.Value, Parties.GetOrderedResponsibleParties());
            }
        }

        /// <summary>
        /// Carrega os dados referente a lista de CountryDTO em um DataSource
        /// </summary>
        private async void CountryServiceGetAll()
        {
            var ordering = new CountryOrdering();

            var serviceProvider = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>();

            var service = serviceProvider.Create<CountryService>();

            // The ordering object keeps the full country list, and the lookup reads it through
            // ApplyOrdering instead of getting the list directly.
            ordering.Source = service.GetAll();

            addressSearchField.RemoveSecondButton().BindList<CountryDTO>(ordering.ApplyOrdering);

            addressSearchField.Delete();

            await addressSearchField.LoadAsync();
        }

        /// <summary>
        /// Carrega os dados referente a lista de ClientDTO em um DataSource
        /// </summary>
        private async void ClientServiceGetAll()
        {
            var filter = new ClientFilter();

            var serviceProvider = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>();

            var service = serviceProvider.Create<ClientService>();

            filter.Clients = service.GetAll();

            // Unlike the country lookup, this one keeps its second button and gets ClientEditForm
            // as its form type.
            clientContext.SetFormType(typeof(ClientEditForm)).BindList<ClientDTO>(filter.ApplyClientFilter);

            clientContext.Delete();

            await clientContext.LoadAsync();
        }

        /// <summary>
        /// Carrega os dados referente a lista de GenderIdentityDTO em um DataSource
        /// </summary>
        private async void GenderIdentitiesGetAll()
        {
            var filter = new GenderIdentityFilter();

            // The service goes into the genderIdentityService field, not a local, so other members
            // can still reach it after this method returns.
            genderIdentityService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<GenderIdentityServices>();

            filter.Identities = genderIdentityService.GetAll();

            commentsField.SetFormType(typeof(GenderIdentityEditForm)).BindList<GenderIdentityDTO>(filter.ApplyOrdering);

            commentsField.Delete();

            await commentsField.LoadAsync();
        }

        /// <summary>
        /// Carrega os dados referente a lista de LanguageDTO em um DataSource
        /// </summary>
        private async void LanguageServiceGetAll()
        {
            var ordering = new LanguageOrdering();

            var serviceProvider = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>();

            var service = serviceProvider.Create<MIVITIX.Core.BusinessLogic.Services.Common.LanguageService>();

            ordering.Source = service.GetAll();

            // The language list feeds insuranceLookup, which loses its second button as the
            // country lookup does.
            insuranceLookup.RemoveSecondButton().BindList<MIVITIX.Core.DataTransferObjects.Common.LanguageDTO>(ordering.ApplyOrdering);

            insuranceLookup.Delete();

            await insuranceLookup.LoadAsync();
        }

        /// <summary> 
        /// Carrega os dados referente a lista de SexualOrientationDTO em um DataSource
        /// </summary>
        private async void SexualOrientationsGetAll()
        {
            var filter = new SexualOrientationFilter();

            // As with gender identities, the service is kept in a field rather than a local.
            sexualOrientationService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<SexualOrientationServices>();

            filter.Orientations = sexualOrientationService.GetAll();

            alertsField.SetFormType(typeof(SexualOrientationForm)).BindList<SexualOrientationDTO>(filter.ApplyOrientationFilter);

            alertsField.Delete();

            await alertsField.LoadAsync();
        }

        private async void RemovePatientBillingInformationItem(MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients.Patient patient)
        {
            // The updater carries the patient and the billing service, so UpdateBillingInfo can
            // run as a parameterless Action.
            var updater = new BillingInfoUpdater();
            updater.patient = patient;

            var serviceProvider = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>();

            updater.billingService = serviceProvider.Create<MIVITIX.Core.BusinessLogic.Services.Billing.BillingInformations.
                PatientBillingInformationService>();

            // The billing service is disposed only after the background update finishes and the
            // user closes the message dialog. If UpdateBillingInfo throws, the await rethrows the
            // exception, the service is still disposed and no message is shown.
            using (updater.billingService)
            {
                // Task.Run moves the update off the calling thread. When this method is called
                // from the UI thread, it resumes there after the await, so the dialog is shown
                // with this form as its owner.
                await Task.Run(new Action(updater.UpdateBillingInfo));

                var messages = new string[]
                {
                    Resources.TRACE_MSG_SUBSCRIBER_BILLING_EMS_REMOVED,
                    Resources.BASE_MSG_SUBSCRIBER_BILLING_IT_EM_REMOVED,
                    Resources.BASE_MSG_SUBSCRIBER_BILLING_REMOVED
                };

                // The three confirmations are shown together, one per line.
                MessageDialogs.ShowMessage(string.Join(Environment.NewLine, messages), ReviewStage.Draft, System.Windows.Forms.MessageBoxButtons.OK, "", this);
            }
        }
    }
}
