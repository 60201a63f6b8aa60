using System;
using System.Linq;
using System.Collections.Generic;
using LIS.Express.ViewModels;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using LIS.Express.ViewModels.Physicians;
using MIVITIX.Core.BusinessLogic.Utils;
using LIS.Express.ViewModels.Employees;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
	internal partial class ClientGlassSorter : GridForm
	{
		/// <summary>
		/// Returns the display text of the eligibility processing status.
		/// </summary>
		/// <param name="processingStatus">Processing status.</param>
		/// <returns>Processing status.</returns>
		private string EligibilityStatusText(EligibilityProcessingStatus? processingStatus)
		{
			// A null status gives an empty string, so rows with no eligibility status show a blank
			// cell rather than text.
			if (processingStatus.HasValue)
			{
				// The value is turned into display text by EnumHelper rather than by ToString on
				// the enum.
				return EnumHelper.ValueToString(processingStatus.Value, true);
			}

			return string.Empty;
		}

		/// <summary>
		/// Loads filtered tests.
		/// </summary>
		private void LoadTests()
		{
			this.dateFilter.BindLoader<TestWithoutRelationsDTO, TestSummary, TestDetailsForm>(Enumerable.Empty<int>(), "GetTests", DelegateCache.Instance.SortTestDtosByCode).InitializeData<TestWithoutRelationsDTO, TestSummary>(DelegateCache.Instance.AddTestSortKeys);
			this.dateFilter.ToggleCustomization();
			this.dateFilter.Enabled = true;
			this.dateFilter.WarningVisible = false;
			this.dateFilter.CheckPanelVisible = false;
		}

		/// <summary>
		/// This will be used to get the clients in the UI.
		/// </summary>
		private void LoadClients()
		{
			// Every loader starts from an empty id set, so no row is checked when the list first
			// loads.
			this.clientGrid.BindLoader<ClientDTO, ClientGlassDTO, ClientEditForm>(Enumerable.Empty<int>(), "GetClients", DelegateCache.Instance.SortClientsByCodeAndName).InitializeData<ClientDTO, ClientGlassDTO>(DelegateCache.Instance.BuildClientKeyOrder);
			this.clientGrid.ToggleCustomization();
			this.clientGrid.CheckPanelVisible = false;
			this.clientGrid.WarningVisible = false;
			// The handler is attached after the client grid is bound and initialized, and each
			// call to LoadClients attaches it once more.
			this.clientGrid.SelectionChanged += this.OnClientSelectionChanged;
		}

		/// <summary>
		/// Handler for SelectionChanged of the client grid.
		/// </summary>
		/// <param name="sender">Object.</param>
		/// <param name="e">Event data.</param>
		private void OnClientSelectionChanged(object sender, CollectionChangedEventArgs e)
		{
			// The checked client ids are copied into a list once, so the unit predicate below
			// tests against this snapshot rather than re-reading the grid for every unit.
			List<int> clientIds = this.clientGrid.CheckedIds.ToList();
			// With one or more clients checked, only units whose ClientId is among them stay in
			// the unit list; with none checked, the unit list goes back to its full load.
			if (clientIds.Any())
			{
				this.lotFilter.RemoveFiltered<UnitDTO, UnitGlassDTO>(u => clientIds.Contains(u.ClientId));
			}
			else
			{
				// EnsureLoaded is called before FinishLoading so the unfiltered unit list is
				// brought back when the last client is unchecked.
				this.lotFilter.EnsureLoaded();
				this.lotFilter.FinishLoading();
			}
		}

		/// <summary>
		/// Loads patients.
		/// </summary>
		private void LoadPatients()
		{
			this.checkEligibilityItem.BindLoader<PatientDTO, PatientModel2, PatientForm>(Enumerable.Empty<int>(), "GetPatients", DelegateCache.Instance.ApplyPatientSortOrder).InitializeData<PatientDTO, PatientModel2>(DelegateCache.Instance.SortPatientsByCodeAndName);
			this.checkEligibilityItem.ToggleCustomization();
			this.checkEligibilityItem.CheckPanelVisible = false;
			this.checkEligibilityItem.WarningVisible = false;
		}

		/// <summary>
		/// This will be used to get the units in the UI.
		/// </summary>
		private void LoadUnits()
		{
			this.lotFilter.BindLoader<UnitDTO, UnitGlassDTO, UnitEditForm>(Enumerable.Empty<int>(), "GetUnits", DelegateCache.Instance.ApplyUnitSortOrder).InitializeData<UnitDTO, UnitGlassDTO>(DelegateCache.Instance.ConfigureUnitCodeSort);
			this.lotFilter.ToggleCustomization();
			this.lotFilter.Enabled = true;
			this.lotFilter.WarningVisible = false;
			this.lotFilter.CheckPanelVisible = false;
		}

		/// <summary>
		/// Refresh Physician Search With Filter
		/// </summary>
		private void LoadPhysicians()
		{
			this.addAdditionalFeeItem.BindLoader<PhysicianDTO, PhysicianGlassDTO, ContactFilterBuilder>(Enumerable.Empty<int>(), "GetPhysicians", DelegateCache.Instance.ConfigurePhysicianSort).InitializeData<PhysicianDTO, PhysicianGlassDTO>(DelegateCache.Instance.BuildPhysicianFilters);
			this.addAdditionalFeeItem.ToggleCustomization();
			this.addAdditionalFeeItem.Enabled = true;
			this.addAdditionalFeeItem.WarningVisible = false;
			this.addAdditionalFeeItem.CheckPanelVisible = false;
		}

		/// <summary>
		/// This will be used to get the worksheets in the UI.
		/// </summary>
		private void LoadWorksheets()
		{
			this.editAdditionalFeeItem.BindLoader<WorksheetDTO, WorksheetGlassDTO, WorksheetForm>(Enumerable.Empty<int>(), "GetWorksheets", DelegateCache.Instance.SortWorksheetsByCode).InitializeData<WorksheetDTO, WorksheetGlassDTO>(DelegateCache.Instance.FilterWorksheetsByCodeAndName);
			this.editAdditionalFeeItem.ToggleCustomization();
			this.editAdditionalFeeItem.Enabled = true;
			this.editAdditionalFeeItem.WarningVisible = false;
			this.editAdditionalFeeItem.CheckPanelVisible = false;
		}

		/// <summary>
		/// This will be used to get the employee in the UI.
		/// </summary>
		private void LoadEmployees()
		{
			this.aoeItem.BindLoader<EmployeeDto, EmployeeGlassDTO, EmployeeDetailsForm>(Enumerable.Empty<int>(), "GetEmployees", DelegateCache.Instance.SortEmployees).InitializeData<EmployeeDto, EmployeeGlassDTO>(BuildLastNameSort);
			this.aoeItem.ToggleCustomization();
			this.aoeItem.Enabled = true;
			this.aoeItem.WarningVisible = false;
			this.aoeItem.CheckPanelVisible = false;
		}

		/// <summary>
		/// This will be used to get the secondary employees in the UI.
		/// </summary>
		private void LoadSecondaryEmployees()
		{
			// This list holds EmployeeDto rows but loads them through "GetWorksheetTypes", unlike
			// the employee list above, which uses "GetEmployees".
			this.addTravelFeeItem.BindLoader<EmployeeDto, EmployeeGlassDTO, EmployeeDetailsForm>(Enumerable.Empty<int>(), "GetWorksheetTypes", ApplyEmployeeSort).InitializeData<EmployeeDto, EmployeeGlassDTO>(DelegateCache.Instance.ApplyEmployeeNameSort);
			this.addTravelFeeItem.ToggleCustomization();
			this.addTravelFeeItem.Enabled = true;
			this.addTravelFeeItem.WarningVisible = false;
			this.addTravelFeeItem.CheckPanelVisible = false;
		}

		/// <summary>
		/// Handler for the screen load.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Events</param>
		private void OnScreenLoad(object sender, System.EventArgs e)
		{
			// The grid is initialized before the action buttons are updated and before data is
			// loaded, so both run against a set-up grid.
			this.reportGrid.ResetReport();
			UpdateActionButtons();
			// Null is passed for both the load and the filter, so the grid opens with no report
			// filter applied.
			this.reportGrid.RefreshCache();
			this.reportGrid.ApplyFilter(null);
		}


		/// <summary>
		/// Handler for a change of the selected rows.
		/// </summary>
		/// <param name="sender">Object.</param>
		/// <param name="e">Event data.</param>
		private void OnRefreshRequested(object sender, SelectedRowsEventArgs e)
		{
			// The action buttons are re-evaluated each time the row selection changes.
			this.UpdateActionButtons();
		}
		/// <summary>
		/// Refreshes the report grid.
		/// </summary>
		private void RefreshAll()
		{
			this.reportGrid.RefreshCache();
		}
	}

}
