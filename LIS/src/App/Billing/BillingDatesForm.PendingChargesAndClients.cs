/*
 * Adds the pending-charges check and two data loaders to the billing-dates form, each as an async
 * void routine. The check validates the bill-to control, shows a splash while UpdateBilling runs,
 * warns when that call returns an empty list and then resets the form. The loaders run their
 * service query on a thread-pool task, then bind the result on the UI thread: all clients go into
 * the lookup, and the selected client's charges for the chosen date range go into the grid. The
 * charges query reads the lookup and both date fields, so these need values first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using Resources = LIS.Properties.Resources;

namespace App.Billing
{
    internal partial class BillingDatesForm : ScannerForm
    {
        private async void OnCheckPendingCharges(object sender, EventArgs e)
        {
            // On failure the error is set on billToControl and the handler returns before the
            // splash appears or UpdateBilling runs.
            if (!billToControl.ValidateControls())
            {
                RequiredErrorProvider.SetError(
                    billToControl,
                    Resources.RequiredFieldMessage);
                return;
            }

            SplashHelper.ShowSplashForm(
            this, true, true,
            "ClientInvoicing", "Loading transactions",
            false, false,
            ParentFormState.Unlocked
            );
            
            // The splash closes only after UpdateBilling completes; if it throws,
            // CloseSplash is skipped and the async void handler lets the exception escape to the
            // UI thread.
            IList<int> Result = await UpdateBilling(); SplashHelper.CloseSplash(true);

            // ResetForm2 runs whether or not the returned list is empty.
            if (!Result.Any())
                MessageDialogs.ShowMessage(
                    Resources.NoChargesPendingBilledAlert, ReviewStage.Draft, MessageBoxButtons.OK, "", null, Array.Empty<object>());
            ResetForm2();
        }

        private async void Populate_DDL_Clients()
        {
            var client_services = GlobalConfiguration.Current.Services.Get<IProviderService>(
            ).Create<ClientServices>();

            // ToList runs the query inside the task, so the lookup gets a finished list.
            List<ClientDTO> Data = await Task.Run(() => {
                return client_services
                .GetAll().ToList(); });

            clientLookUp.Populate<ClientDTO, ClientEditForm>(
                        Data,
                        ResourceStrings.GetString2(82514),
                        ResourceStrings.GetString2(160931),
                        DelegateCache.Instance.AddColumnDefinition);
        }

        private async void Populate_ChargesByClientDate()
        { 
            var billingOrderServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderServices>();

            var dto = await Task.Run(() =>{
                return billingOrderServices.GetPatients(
                        (int)clientLookUp.Value,
                        startDateField.Value.Value,
                        endDateField.Value.Value).ToList();});
            
            // The grid's data source is replaced with the new list on each call.
            datesGrid.DataSource = dto;
        }
    }
}
