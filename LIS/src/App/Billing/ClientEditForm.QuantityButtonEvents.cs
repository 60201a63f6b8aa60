using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class ClientEditForm
    {
        // Each count button edits the list whose count it shows.
        private async void OnFirstQuantityButtonClicked(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue)
            {
                return;
            }

            await EditPhysiciansAsync(SelectedId.Value, true);
        }

        private async void OnQuantityButtonOneClicked(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue)
            {
                return;
            }

            await EditFrequentTestsAsync(SelectedId.Value, true);
        }

        private void OnFourthQuantityButtonClicked(object sender, EventArgs e)
        {
            ShowDataInfoByThread();
        }

        private void OnContactsButtonClicked(object sender, EventArgs e)
        {
            EditContacts();
        }

        private async void OnEighthQuantityButtonClicked(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue)
            {
                return;
            }

            await EditResultEntryTestsAsync(SelectedId.Value, true);
        }

        /// <summary>
        /// Edits the selected client's confidential tests and shows their count on the button.
        /// </summary>
        private async void OnConfidentialButtonClicked(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (var form = new RelationSearchForm())
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>())
            {
                var loader = new ClientContext { Form = this, Service = service };
                var testIds = await Task.Run(loader.LoadConfidentialTestIds);
                var diagram = form.ShowSearchDialog<TestWithoutRelationsDTO, TestSummary, TestDetailsForm>(testIds, ResourceStrings.GetString2(18281), tests => DelegateCache.Instance.ApplyLisSort(tests), false);
                SplashHelper.CloseSplash(true);
                SetFormEnabled(false);

                if (WinFormsHelpers.ShowDialogTracked(form, this) == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), LIS.Properties.Resources.SavingChanges, false, false, ParentFormState.Locked);
                    var updater = new ConfidentialTestUpdater { Loader = loader, TestIds = diagram.GetSelectedIds().ToArray() };
                    await Task.Run(updater.SaveConfidentialTests);
                    confidentialButton.SelectedAmount = updater.TestIds.Length;
                    SplashHelper.CloseSplash(true);
                }
                SetFormEnabled(true);
            }
        }

        /// <summary>
        /// Counts the client's result-entry tests on a worker thread.
        /// </summary>
        private sealed class FirstQuantityLoadState
        {
            public int ClientId;

            internal int CountResultEntryTests()
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientServices>())
                {
                    return service.GetResultEntryTestsCount(ClientId);
                }
            }
        }

        /// <summary>
        /// Copies the client's address onto the patients linked to the client.
        /// </summary>
        private sealed class PatientAddressSyncer
        {
            public int ClientId;
            public MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients.PatientService PatientGateway;

            internal void SyncPatientAddress()
            {
                PatientGateway.UpdatePatientAddressSameAsClientByClientId(ClientId);
            }
        }
    }
}
