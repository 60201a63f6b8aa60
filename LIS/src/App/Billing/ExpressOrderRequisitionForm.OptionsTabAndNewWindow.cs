/*
 * Drives three parts of the express order requisition form: the additional-options tab, a nested
 * copy of the form for another requisition, and the blank-requisition test picker. The tab loader
 * builds the billing section once, wires its test-change events to the tree loaders, and then
 * loads it a single time. The two async void handlers lock this form while awaiting, then restore
 * its state and push results back through background refreshes or OnTestPicked.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ExpressBlankRequisitionTestPicker.ViewModels;
using LIS.Express.Controls.OrderRequisitionAdditionalOptions.ViewModels;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrdersRequisitions;
using MIVITIX.LIS.Environment;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class ExpressOrderRequisitionForm
    {
        private async Task LoadAdditionalOptionsTabAsync()
        {
            // The section is created only on the first call, so its two event subscriptions are
            // made once.
            if (billingSection == null)
            {
                billingSection = TabPanelFactory.AddFormTabPanel(mainTabControl, diagnosisTab, billingSection, this);
                billingSection.SelectedTestsChanged += LoadTestTreeFromRequisition;
                billingSection.TestIdsChanged += LoadTestTreeByIds;
                billingSection.SetAdditionalOptionsEnabled(true);
            }

            // Once the section is loaded, later calls return here without reloading it.
            if (billingSection.IsLoaded())
                return;

            billingSection.SetSubTabIndex(patientId);

            // When isBusy is set, a view model from GetAdditionalOptionsTabAsync is applied before
            // loading; otherwise the section loads on its own.
            if (isBusy)
            {
                AdditionalOptionsTabControl tab = billingSection;
                TabAdditionalOptionsVM viewModel = await GetAdditionalOptionsTabAsync();
                await tab.ApplyViewModel(viewModel).LoadAsync();
            }
            else
            {
                await billingSection.LoadAsync();
            }
        }

        private async void OpenRequisitionInNewWindow(int requisitionId)
        {
            // All four buttons stay disabled while the nested form is open.
            saveButton.Enabled = false;
            closeButton.Enabled = false;
            cancelButton.Enabled = false;
            backWithHistory.Enabled = false;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), LIS.Properties.Resources.RequisitionLoading, false, false, ParentFormState.Locked);

            using (var requisitionForm = new ExpressOrderRequisitionForm())
            {
                await requisitionForm.OpenRequisitionAsync(requisitionId, true, this);

                // Save is re-enabled only when a patient is set, so a patientId of 0 keeps it
                // disabled.
                saveButton.Enabled = patientId != 0;
                closeButton.Enabled = true;
                cancelButton.Enabled = true;

                // On OK both background refreshes run and backWithHistory stays disabled; any
                // other result re-enables it.
                if (requisitionForm.DialogResult == DialogResult.OK)
                {
                    RunInBackground();
                    RunSecondaryInBackground();
                }
                else
                {
                    backWithHistory.Enabled = true;
                }
            }
        }

        private async void ShowBlankRequisitionTestPicker()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (var picker = new BlankRequisitionTestPickerForm())
            {
                // Ids of tests already in the tree, used below to pre-check matching picker
                // entries.
                List<int> selectedIds = testsTree.GetTests().Select(DelegateCache.Instance.SelectTreeTestRowId).ToList();

                using (var testService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestService>())
                {
                    // The service query runs on a thread-pool thread while the locked splash is
                    // shown.
                    IEnumerable<int> testIds = await Task.Run(() => GetBlankRequisitionTests(testService));

                    // Ids that FindOrderedTestById cannot resolve are removed by the null filter
                    // before mapping.
                    List<BlankRequisitionTestPickedInfo> tests = testIds.ToList()
                        .Select(FindOrderedTestById)
                        .Where(DelegateCache.Instance.IsNotNullTestOrder)
                        .Select(DelegateCache.Instance.ToBlankRequisitionPick)
                        .ToList();

                    foreach (BlankRequisitionTestPickedInfo test in tests)
                    {
                        test.IsSelected = selectedIds.Contains(test.Id);
                        test.CheckState = selectedIds.Contains(test.Id);
                    }

                    picker.LoadPickedTests(tests);

                    // The splash is closed before the modal picker opens and shown again after it
                    // returns.
                    SplashHelper.CloseSplash(true);

                    WinFormsHelpers.ShowDialogTracked(picker, this);

                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

                    // Only pending selections are resolved by number, nulls dropped, mapped, and
                    // raised through OnTestPicked.
                    if (picker.IsAddingTests)
                    {
                        var pickedArgs = new TestPickedEventArgs(picker.PickedTests
                            .Where(DelegateCache.Instance.IsPendingSelection)
                            .Select(DelegateCache.Instance.SelectPickedTestId)
                            .Select(FindOrderedTestByNumber)
                            .Where(DelegateCache.Instance.IsNotNullOrder)
                            .Select(MapTestOrder)
                            .ToList());

                        OnTestPicked(this, pickedArgs);
                    }
                }
            }

            // This close runs whether or not the picker added tests.
            SplashHelper.CloseSplash(true);
        }
    }
}
