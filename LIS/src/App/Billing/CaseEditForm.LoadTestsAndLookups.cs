/*
 * Edits a billing case's test list through a search dialog, refreshes hold counts on two buttons,
 * and fills the assignee and category lookups. Each async void method does its slow fetch or save
 * inside Task.Run and updates controls after the await, back on the form's thread. During the test
 * edit, splash screens and hidden buttons keep the form busy-looking until the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Common.Cases.CaseCategories;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Views.Billing;

namespace App.Billing
{
    internal partial class CaseEditForm : GridForm
    {
        private async void TestsUpdate()
        {
            DraftDialogState dialogState = new DraftDialogState();
            dialogState.Owner = this;

            // With no case selected, nothing is shown and no splash screen is opened.
            if (!SelectedId.HasValue)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            using (RelationSearchForm searchForm = new RelationSearchForm())
            {
                // ToList gives the dialog its own list of the case's current test ids rather than
                // caseDto.Tests itself.
                List<int> tests = caseDto.Tests.ToList();
                IRelationDiagram diagram = searchForm.ShowSearchDialog<TestWithoutRelationsDTO, TestSummary, TestDetailsForm>(tests, ResourceStrings.GetString2(18281), SortDelegateCache.Instance.ApplyOrderEntrySort, false);
                // The splash covers only building the dialog, while the buttons stay hidden until
                // the modal dialog returns.
                SplashHelper.CloseSplash(true);
                SetButtonsVisibility(false);

                if (WinFormsHelpers.ShowDialogTracked(searchForm, this) == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), LIS.Properties.Resources.SavingChanges, false, false, ParentFormState.Unlocked);
                    try
                    {
                        // Ids are read only after OK. The button count and caseDto.Tests are
                        // replaced only after the worker-thread save finishes, so an exception
                        // leaves both unchanged.
                        dialogState.Ids = diagram.GetSelectedIds().ToList();
                        await Task.Run(() => dialogState.UpdateCaseTests());
                        quantityButton10.SelectedAmount = dialogState.Ids.Count;
                        caseDto.Tests = dialogState.Ids;
                    }
                    catch
                    {
                        // The buttons are restored here because the rethrow skips the
                        // SetButtonsVisibility call after the if block.
                        SetButtonsVisibility(true);
                        throw;
                    }
                    finally
                    {
                        SplashHelper.CloseSplash(true);
                    }
                }

                // Reached after both Cancel and a successful save.
                SetButtonsVisibility(true);
            }
        }

        private async void UpdateHoldSelectedCount()
        {
            if (!SelectedId.HasValue)
            {
                return;
            }

            // A negative result keeps the button's previous amount, so a count of -1 leaves
            // SelectedAmount unchanged.
            int count = await DisplayAllBillingTransactionsAsync(true, null, t => (int)t.HoldCriteria == 1);
            findEditButton.SelectedAmount = count >= 0 ? count : findEditButton.SelectedAmount;
        }

        private async void UpdateHoldUnselectedCount()
        {
            if (!SelectedId.HasValue)
            {
                return;
            }

            int count = await DisplayAllBillingTransactionsAsync(false, t => t.HoldCriteria == 0, null);
            quantityButton06.SelectedAmount = count >= 0 ? count : quantityButton06.SelectedAmount;
        }

        private async void LoadEmployees()
        {
            EmployeeGridConfig employeeConfig = new EmployeeGridConfig();
            employeeConfig.outer = this;
            // Employees are fetched off the UI thread, and the lookup is bound and cleared only
            // after they arrive.
            employeeConfig.employees = await Task.Run(() => employeeConfig.GetEmployees());
            assigneeLookup.SetFormType(typeof(EmployeeDetailsForm)).BindList<EmployeeDto>(employeeConfig.SortEmployees);
            assigneeLookup.Delete();
        }

        private async void LoadCaseCategories()
        {
            CategoryLoader categoryLoader = new CategoryLoader();
            categoryLoader.loader = this;
            categoryLoader.categories = await Task.Run(() => categoryLoader.GetCategories());
            categoryLookup.SetFormType(typeof(CaseCategoryForm)).BindList<CaseCategoryDTO>(categoryLoader.SortCategories);
            categoryLookup.Delete();
            // The handler is attached after binding and Delete, so neither step runs
            // LoadSubcategories, but later value changes do.
            categoryLookup.ValueChanged += delegate { LoadSubcategories(); };
        }
    }
}
