using System;
using System.Collections.Generic;
using System.Linq;
using LIS.Express.ViewModels;
using LIS.Express.ViewModels.Physicians;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;

namespace App.Billing
{
    internal partial class BillingOrderActions : GridEditForm
    {
        // Search lookups of the order filters. Each starts with nothing preselected; the sort and
        // column delegates come from DelegateCache.
        private void LoadClientGrid()
        {
            ClientGrid.BindLoader<ClientDTO, ClientGlassDTO, ClientEditForm>(Enumerable.Empty<int>(), ResourceStrings.GetString2(17756), DelegateCache.Instance.ConfigureClientGlassSort)
                .InitializeData<ClientDTO, ClientGlassDTO>(DelegateCache.Instance.BuildClientCodeNameSort);
            ClientGrid.ToggleCustomization();
        }

        private void LoadPhysicianGrid()
        {
            FilterThree.BindLoader<PhysicianDTO, PhysicianGlassDTO, ContactFilterBuilder>(Enumerable.Empty<int>(), ResourceStrings.GetString2(150042), DelegateCache.Instance.ApplyPhysicianGridSorting)
                .InitializeData<PhysicianDTO, PhysicianGlassDTO>(DelegateCache.Instance.ApplyPhysicianNameFilter);
            FilterThree.ToggleCustomization();
        }

        private void LoadUnitGrid()
        {
            FilterOne.BindLoader<UnitDTO, UnitGlassDTO, UnitEditForm>(Enumerable.Empty<int>(), ResourceStrings.GetString2(162451), DelegateCache.Instance.OrderUnitGlassesByCode)
                .InitializeData<UnitDTO, UnitGlassDTO>(DelegateCache.Instance.ApplyUnitSorting);
            FilterOne.ToggleCustomization();
        }

        private void LoadTestGrid()
        {
            FilterFour.BindLoader<TestWithoutRelationsDTO, TestSummary, TestDetailsForm>(Enumerable.Empty<int>(), ResourceStrings.GetString2(18281), DelegateCache.Instance.SortTestsByName)
                .InitializeData<TestWithoutRelationsDTO, TestSummary>(DelegateCache.Instance.ConfigureTestDtoSort);
            FilterFour.ToggleCustomization();
        }

        private void LoadPatientGrid()
        {
            FilterFive.BindLoader<PatientDTO, PatientModel2, PatientForm>(Enumerable.Empty<int>(), ResourceStrings.GetString2(18050), DelegateCache.Instance.ConfigurePatientSort)
                .InitializeData<PatientDTO, PatientModel2>(DelegateCache.Instance.ConfigurePatientColumns);
            FilterFive.ToggleCustomization();
        }

        private void LoadBillTypeGrid()
        {
            BillTypeGrid.SetSource<BillTypeDTO, BillTypeEditor>(new BillTypeDbRelation { ListIds = new List<int>() }, ResourceStrings.GetString2(17694), DelegateCache.Instance.ApplyBillTypeOrdering)
                .Configure<BillTypeDTO>(DelegateCache.Instance.SortBillTypesByCodeAndName);
            BillTypeGrid.RefreshLayout();
        }

        /// <summary>
        /// Search handler: opens the order search full screen with no rows carried over from the
        /// grid, as the other billing orders screen does.
        /// </summary>
        private void OnOpenFullScreenClick(object sender, EventArgs e)
        {
            gridEditor.UnselectAll();
            gridEditor.InitFullScreen(LIS.Properties.Resources.OrderSearch);
            gridEditor.ShowFullScreen(null);
        }

        /// <summary>
        /// Reset handler: clears every filter control of the screen (status lists, option checks,
        /// date ranges and search lookups), as the other billing orders screen does.
        /// </summary>
        private void ClearFilters(object sender, EventArgs e)
        {
            ServiceFilter.SetEditValue(null);
            ProcedureFilter.SetEditValue(null);
            ClinicFilter.SetEditValue(null);
            PhysicianFilter.SetEditValue(null);

            OnlyActiveCheck.Checked = false;
            ShowDeletedCheck.Checked = false;
            IncludeArchivedCheck.Checked = false;
            OnlyPendingCheck.Checked = false;
            OnlyUrgentCheck.Checked = false;

            SearchTextFilter.ResetDates();
            StatusFilter.ResetDates();
            DateRangeFilter.ResetDates();

            ClientGrid.CommitSelection();
            FilterOne.CommitSelection();
            FilterThree.CommitSelection();
            FilterFour.CommitSelection();
            FilterFive.CommitSelection();
            BillTypeGrid.ReloadSelection();
            PayerGrid.ReloadSelection();
        }

        private void LoadPayerGrid()
        {
            PayerGrid.SetSource<PayerDTO, PayerEditorBinder>(new PayerRelation { ListIds = new List<int>() }, ResourceStrings.GetString2(18067), DelegateCache.Instance.OrderPayersByCode)
                .Configure<PayerDTO>(DelegateCache.Instance.SortPayersByCodeAndName);
            PayerGrid.RefreshLayout();
        }
    }
}
