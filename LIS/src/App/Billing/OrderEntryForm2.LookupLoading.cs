/*
 * Builds the lookup grids of the order entry form and wires the handlers that keep them and the
 * report grid in step. Each Load method binds its grid to a loader with an empty starting id set,
 * a resource title and a sort delegate from DelegateCache. It then initializes the grid's data
 * with a second delegate, toggles customization and hides the warning and check panels. Checking
 * clients in ClientGrid narrows UnitGrid, and unchecking them all reloads it. Ctrl+T, reload and
 * data-change events drive the date filter and re-run ValidateOrders for the report grid.
 */
using LIS.Express.ViewModels;
using LIS.Express.ViewModels.Employees;
using LIS.Express.ViewModels.Physicians;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using System;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
	internal partial class OrderEntryForm2 : GridForm
	{
		/// <summary>
		/// Text for an eligibility processing status, empty when there is none
		/// </summary>
		private string EligibilityStatusText(EligibilityProcessingStatus? status)
		{
			if (status.HasValue)
			{
				return EnumHelper.ValueToString<EligibilityProcessingStatus>(status.Value, true);
			}
			return string.Empty;
		}

		/// <summary>
		/// Text for a clinical info value, empty when there is none
		/// </summary>
		private string ClinicalInfoText(ClinicalInfo? info)
		{
			if (info.HasValue)
			{
				return EnumHelper.ValueToString<ClinicalInfo>(info.Value, true);
			}
			return string.Empty;
		}

		private void LoadTests()
		{
			// Starts from Enumerable.Empty<int>(), so no test ids are preselected. InitializeData
			// is called on what BindLoader returns, so the binding must come first.
			TestGrid.BindLoader<TestWithoutRelationsDTO, TestSummary, TestDetailsForm>(Enumerable.Empty<int>(), ResourceStrings.GetString2(18281), DelegateCache.Instance.ApplyTestSortOrders)
				.InitializeData<TestWithoutRelationsDTO, TestSummary>(DelegateCache.Instance.SortTestsByCodeAndName);
			TestGrid.ToggleCustomization();
			TestGrid.Enabled = true;
			TestGrid.WarningVisible = false;
			TestGrid.CheckPanelVisible = false;
		}

		private void LoadClients()
		{
			ClientGrid.BindLoader<ClientDTO, ClientGlassDTO, ClientEditForm>(Enumerable.Empty<int>(), ResourceStrings.GetString2(17756), DelegateCache.Instance.SortClientGlasses)
				.InitializeData<ClientDTO, ClientGlassDTO>(DelegateCache.Instance.ApplyClientCodeNameOrder);
			ClientGrid.ToggleCustomization();
			ClientGrid.CheckPanelVisible = false;
			ClientGrid.WarningVisible = false;
			// Subscribing here ties the contents of UnitGrid to client checks. Calling LoadClients
			// more than once would add the handler again, and it would then run once per
			// subscription.
			ClientGrid.SelectionChanged += new EventHandler<CollectionChangedEventArgs>(OnClientSelectionChanged);
		}

		private void OnClientSelectionChanged(object sender, CollectionChangedEventArgs e)
		{
			// ToList takes the checked ids into one fixed list, which the Contains checks in the
			// predicate below all use.
			var clientIds = ClientGrid.CheckedIds.ToList();
			if (clientIds.Any())
			{
				// Passes UnitGrid a predicate keyed on unit.ClientId. With clients 3 and 7
				// checked, a unit of client 7 matches and a unit of client 5 does not. The return
				// skips the reload below.
				UnitGrid.RemoveFiltered<UnitDTO, UnitGlassDTO>(unit => clientIds.Contains(unit.ClientId));
				return;
			}
			// With no client checked, EnsureLoaded and then FinishLoading run in this order, so
			// the unit list no longer depends on a client choice.
			UnitGrid.EnsureLoaded();
			UnitGrid.FinishLoading();
		}

		private void LoadPatients()
		{
			PatientGrid.BindLoader<PatientDTO, PatientModel2, PatientForm>(Enumerable.Empty<int>(), ResourceStrings.GetString2(18050), DelegateCache.Instance.SortPatientsByCode)
				.InitializeData<PatientDTO, PatientModel2>(DelegateCache.Instance.ConfigurePatientGrid);
			PatientGrid.ToggleCustomization();
			PatientGrid.CheckPanelVisible = false;
			PatientGrid.WarningVisible = false;
		}

		private void LoadUnits()
		{
			UnitGrid.BindLoader<UnitDTO, UnitGlassDTO, UnitEditForm>(Enumerable.Empty<int>(), ResourceStrings.GetString2(162451), DelegateCache.Instance.ConfigureUnitGrid)
				.InitializeData<UnitDTO, UnitGlassDTO>(DelegateCache.Instance.ApplyUnitSort);
			UnitGrid.ToggleCustomization();
			UnitGrid.Enabled = true;
			UnitGrid.WarningVisible = false;
			UnitGrid.CheckPanelVisible = false;
		}

		private void LoadPhysicians()
		{
			PhysicianGrid.BindLoader<PhysicianDTO, PhysicianGlassDTO, ContactFilterBuilder>(Enumerable.Empty<int>(), ResourceStrings.GetString2(150042), DelegateCache.Instance.ApplyPhysicianSort)
				.InitializeData<PhysicianDTO, PhysicianGlassDTO>(DelegateCache.Instance.ApplyPhysicianNameSort);
			PhysicianGrid.ToggleCustomization();
			PhysicianGrid.Enabled = true;
			PhysicianGrid.WarningVisible = false;
			PhysicianGrid.CheckPanelVisible = false;
		}

		private void LoadWorksheets()
		{
			WorksheetGrid.BindLoader<WorksheetDTO, WorksheetGlassDTO, WorksheetForm>(Enumerable.Empty<int>(), ResourceStrings.GetString2(18350), DelegateCache.Instance.ApplyWorksheetSort)
				.InitializeData<WorksheetDTO, WorksheetGlassDTO>(DelegateCache.Instance.AddWorksheetDtoSorts);
			WorksheetGrid.ToggleCustomization();
			WorksheetGrid.Enabled = true;
			WorksheetGrid.WarningVisible = false;
			WorksheetGrid.CheckPanelVisible = false;
		}

		private void LoadEmployees()
		{
			EmployeeGrid.BindLoader<EmployeeDto, EmployeeGlassDTO, EmployeeDetailsForm>(Enumerable.Empty<int>(), ResourceStrings.GetString2(17924), DelegateCache.Instance.ApplyEmployeeSort)
				.InitializeData<EmployeeDto, EmployeeGlassDTO>(DelegateCache.Instance.AddEmployeeDtoNameSorts);
			EmployeeGrid.ToggleCustomization();
			EmployeeGrid.Enabled = true;
			EmployeeGrid.WarningVisible = false;
			EmployeeGrid.CheckPanelVisible = false;
		}

		private void LoadSecondaryEmployees()
		{
			// Uses the same DTO types, detail form and InitializeData delegate as EmployeeGrid.
			// Only the title resource and the ApplySecondaryEmployeeSort delegate differ.
			SecondaryEmployeeGrid.BindLoader<EmployeeDto, EmployeeGlassDTO, EmployeeDetailsForm>(Enumerable.Empty<int>(), ResourceStrings.GetString2(175095), DelegateCache.Instance.ApplySecondaryEmployeeSort)
				.InitializeData<EmployeeDto, EmployeeGlassDTO>(DelegateCache.Instance.AddEmployeeDtoNameSorts);
			SecondaryEmployeeGrid.ToggleCustomization();
			SecondaryEmployeeGrid.Enabled = true;
			SecondaryEmployeeGrid.WarningVisible = false;
			SecondaryEmployeeGrid.CheckPanelVisible = false;
		}

		/// <summary>
		/// Ctrl+T sets the date range to the current day
		/// </summary>
		private void OnKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Control)
			{
				if (e.KeyCode == Keys.T)
				{
					dateRangeFilter.StartDate = DateTime.Now.Date;
					// The end is one minute before the next midnight. Adding a day to today's
					// 00:00 and subtracting a minute gives 23:59 of the same day, so the range
					// covers the whole current day to the minute.
					dateRangeFilter.EndDate = DateTime.Now.Date.AddDays(1).AddMinutes(-1);
				}
			}
		}

		private void OnReloadRequested(object sender, EventArgs e)
		{
			// Rows are cleared before ValidateOrders runs, and selection and focused row are
			// restored with null afterwards, so no earlier row stays selected or focused.
			reportGrid.ClearRows();
			ValidateOrders();
			reportGrid.RestoreSelection(null);
			reportGrid.RestoreFocusedRow(null);
		}

		private void OnDataChanged(object sender, SelectedRowsEventArgs e)
		{
			ValidateOrders();
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// Set after base.OnShown, when the form has its displayed size, so the window can be
			// made smaller but never larger than it first appeared.
			MaximumSize = Size;
		}

		private void RefreshView()
		{
			reportGrid.RefreshView();
		}
	}
}
