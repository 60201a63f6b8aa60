/*
 * Loads the requisition's supporting data and handles the charge and client-selection actions of
 * the order form. Medical necessity info is built on a worker thread. Tests, label test groups and
 * reference lab tests load at the same time, and each test then gets a default billing type from
 * the first reference lab that matches it. The charge handler asks for confirmation, then either
 * saves and closes a dirty form or saves, submits and shows the charge dialog. Selecting a client
 * preselects that client's tests in the order panel.
 */
using LIS.Express.Controls.ExpressOrderRequisitionMedicalNecessity.ViewModels;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrdersRequisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.Entities.Common.Labels;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class OrderRequisitionForm2 : ScannerForm, IGridSelectionHost, IDisposable
    {
        /// <summary>
        /// Builds the medical necessity info on a background thread
        /// </summary>
        private async Task<TabMedicalNecessityInfo> LoadMedicalNecessityInfoAsync()
        {
            // Task.Run keeps CreateMedicalNecessityInfo off the calling thread, and the await
            // resumes on the caller's context.
            return await Task.Run(() => CreateMedicalNecessityInfo());
        }

        /// <summary>
        /// Loads the tests, the label test groups and the reference lab tests together
        /// </summary>
        private async Task LoadTestDataAsync()
        {
            // All three loads start before any is awaited, so they run concurrently; WhenAll waits
            // for all of them and rethrows if any fails.
            var testsTask = GetTestsAsync();
            var labelGroupsTask = GetLabelTestGroupsAsync();
            var referenceLabsTask = GetReferenceLabTestsAsync();

            await Task.WhenAll(testsTask, labelGroupsTask, referenceLabsTask);

            // These tasks are already complete here, so awaiting only unwraps their results.
            requisitionTests = await testsTask;
            labelTestGroups = await labelGroupsTask;
            List<TestReferenceLabDTO> referenceLabs = await referenceLabsTask;

            ///set the default billing type from the reference lab of each test
            foreach (var testOrder in requisitionTests)
            {
                // MatchesReferenceLab is the predicate, so the first matching lab wins; with no
                // match, BillingType falls back to the enum's zero value.
                var matcher = new ReferenceLabMatcher { testOrder = testOrder };
                var referenceLab = referenceLabs.FirstOrDefault(matcher.MatchesReferenceLab);
                matcher.testOrder.BillingType = referenceLab?.DefaultBillingType ?? default(TestBillingType);
            }
        }

        /// <summary>
        /// Asks for confirmation, then saves, submits and confirms the order
        /// </summary>
        private async void ChargeButton_Click(object sender, EventArgs e)
        {
            if (MessageDialogs.ShowMessage(LIS.Properties.Resources.OrderChargeButtonAlert, null, ResourceStrings.GetString2(137237), ResourceStrings.GetString2(106295), ReviewStage.Approved, MessageBoxButtons.YesNo, "", this, SwitchState.Off) != DialogResult.Yes)
                return;

            // The async void handler returns at its first await, so disabling here blocks a second
            // click while saving is pending.
            DisableSubmitButtons();

            // A dirty form is only saved, then filters refresh and the form closes, with no submit
            // or charge dialog.
            if (isDirty)
            {
                // If this save fails the submit buttons are re-enabled.
                if (!await SaveAsync2())
                {
                    EnableSubmitButtons();
                    return;
                }

                await ApplyFiltersAsync(false);
                Close();
                return;
            }

            if (!await SaveAsync())
            {
                EnableSubmitButtons();
                return;
            }

            // The charge dialog appears only when submitting succeeds, but the filters refresh
            // either way.
            if (await SubmitOrderAsync(false))
                await ShowChargeOrderDialogAsync(false);

            await ApplyFiltersAsync(true);

            // isDirty is read again after the awaits, and the form resets only if it is still
            // clean.
            if (!isDirty)
                ResetForm();
        }

        /// <summary>
        /// Loads the tests of the given client into the order panel
        /// </summary>
        private async void SelectClient(int clientId)
        {
            var lookup = new ClientTestLookup
            {
                ClientId = clientId,
                TestService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestService>()
            };

            // The using block disposes the service once the ids are fetched, even if the fetch
            // throws.
            using (lookup.TestService)
            {
                // ToList materializes the ids while the service is still undisposed.
                List<int> testIds = (await Task.Run(() => lookup.GetClientTestIds())).ToList();
                orderPanel.SetSelectedIds(testIds);
                this.clientId = lookup.ClientId;
            }
        }
    }
}
