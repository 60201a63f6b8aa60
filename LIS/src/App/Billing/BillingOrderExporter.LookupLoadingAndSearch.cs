/*
 * Sets up the lookup controls of the billing order exporter form and handles its order search and
 * export actions. Each lookup (clients, patients, units, physicians, bill types, payers) gets a
 * relation or empty id list, a caption from ResourceStrings and sort and configure delegates that
 * DelegateCache builds once and reuses. A change in the client selection narrows or reloads the
 * unit grid in BillingGrid. The search handlers re-check the selected orders, and
 * ProcessBillingOrders turns the selection into order keys for an OrderAuditForm dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using LIS.Express.AccessDbRelation.Physicians;
using LIS.Express.ViewModels;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;


namespace App.Billing
{
	internal partial class BillingOrderExporter : GridForm
	{
		/// <summary>
		/// Binds ClientSource with multi-select on and a relation whose Filter accepts every client
		/// and whose ListIds starts empty, then hooks OnClientsLoaded to SelectionChanged.
		/// </summary>
		private void SetupClientLoading()
		{
			var clientRelation = new ClientRelation
			{
				Filter = client => true,
				ListIds = new List<int>()
			};
			var clientSource = ClientSource;
			var relation = clientRelation;
			const bool multiSelect = true;
			var caption = ResourceStrings.GetString2(17756);
			// The `??` assignment stores the delegate in the DelegateCache field on first use, so
			// later calls reuse that one instance instead of building a new delegate.
			var sortSetup = DelegateCache.AddPatientValue1 ?? (DelegateCache.AddPatientValue1 = DelegateCache.Instance.ApplyOrderSortChain);
			clientSource.SetSource<ClientSummary, ClientEditForm>(relation, multiSelect, caption, sortSetup)
				.Configure<ClientSummary>(DelegateCache.RemovePatientValue1 ?? (DelegateCache.RemovePatientValue1 = DelegateCache.Instance.ConfigureLisLookup));
			ClientSource.RefreshLayout();
			ClientSource.ShowCheckPanel = false;
			ClientSource.ShowRequiredMark = false;
			ClientSource.SelectionChanged += OnClientsLoaded;
		}

		/// <summary>
		/// A non-empty client selection calls RemoveFiltered on BillingGrid with a predicate on
		/// unit ClientId; for ids {4, 7}, a unit with ClientId 7 matches and one with ClientId 5
		/// does not. An empty selection instead calls EnsureLoaded and then FinishLoading.
		/// </summary>
		private void OnClientsLoaded(object sender, CollectionChangedEventArgs e)
		{
			// The snapshot fixes the id list that the predicate captures, so the predicate does
			// not read SelectedIdsView again for each unit.
			var clientIds = ClientSource.SelectedIdsView.ToList();
            if (clientIds.Any())
                BillingGrid.RemoveFiltered<UnitDTO, UnitGlassDTO>(unit => clientIds.Contains(unit.ClientId));
            else
            {
                BillingGrid.EnsureLoaded();
                BillingGrid.FinishLoading();
            }
		}

		/// <summary>
		/// Binds LocationFilter to patient data with no preselected ids, then hides its check panel
		/// and warning.
		/// </summary>
		private void LoadPatients()
		{
			LocationFilter.BindLoader<PatientDTO, PatientModel2, PatientForm>(Enumerable.Empty<int>(), ResourceStrings.GetString2(18050), DelegateCache.SetOrderEntryPatient1 ?? (DelegateCache.SetOrderEntryPatient1 = DelegateCache.Instance.ConfigurePatientSort)).InitializeData<PatientDTO, PatientModel2>(DelegateCache.AddOrderEntryPatient1 ?? (DelegateCache.AddOrderEntryPatient1 = DelegateCache.Instance.ConfigurePatientSorting));
			LocationFilter.ToggleCustomization();
			LocationFilter.CheckPanelVisible = false;
			LocationFilter.WarningVisible = false;
		}

		/// <summary>
		/// Binds BillingGrid to unit data with no preselected ids and enables it; OnClientsLoaded
		/// later works on this grid.
		/// </summary>
		private void LoadUnits()
		{
			BillingGrid.BindLoader<UnitDTO, UnitGlassDTO, UnitEditForm>(Enumerable.Empty<int>(), ResourceStrings.GetString2(162451), DelegateCache.SetUnitGlassFromUnit1 ?? (DelegateCache.SetUnitGlassFromUnit1 = DelegateCache.Instance.ConfigureUnitSorting)).InitializeData<UnitDTO, UnitGlassDTO>(DelegateCache.AddUnitGlassFromUnit1 ?? (DelegateCache.AddUnitGlassFromUnit1 = DelegateCache.Instance.ApplyUnitGlassCodeSort));
			BillingGrid.ToggleCustomization();
			BillingGrid.Enabled = true;
			BillingGrid.WarningVisible = false;
			BillingGrid.CheckPanelVisible = false;
		}

		/// <summary>
		/// Binds PhysicianSource the same way as the other lookups, with an empty id list and its
		/// own pair of cached delegates.
		/// </summary>
		private void LoadPhysicians()
		{
			var physicianRelation = new PhysicianAccessDbRelation { ListIds = new List<int>() };
			PhysicianSource.SetSource<PhysicianDTO, ContactFilterBuilder>(physicianRelation, ResourceStrings.GetString2(150042), DelegateCache.AddPhysicianValue1 ?? (DelegateCache.AddPhysicianValue1 = DelegateCache.Instance.ApplyPhysicianSort)).
			 Configure<PhysicianDTO>(DelegateCache.RemovePhysicianValue1 ?? (DelegateCache.RemovePhysicianValue1 = DelegateCache.Instance.BuildPhysicianKeySort));
			PhysicianSource.RefreshLayout();
			PhysicianSource.Enabled = true;
			PhysicianSource.ShowRequiredMark = false;
			PhysicianSource.ShowCheckPanel = false;
		}

		private void LoadBillTypes()
		{
			var billTypeRelation = new BillTypeDbRelation { ListIds = new List<int>() };
			billTypeSource.SetSource<BillTypeDTO, BillTypeEditor>(billTypeRelation, ResourceStrings.GetString2(17694), DelegateCache.AddBillTypeValue1 ?? (DelegateCache.AddBillTypeValue1 = DelegateCache.Instance.ApplyBillTypeSort)).
			 Configure<BillTypeDTO>(DelegateCache.RemoveBillTypeValue1 ?? (DelegateCache.RemoveBillTypeValue1 = DelegateCache.Instance.DefineBillTypeQuery));
			billTypeSource.RefreshLayout();
			billTypeSource.ShowCheckPanel = false;
			billTypeSource.ShowRequiredMark = false;
		}
		/// <summary>
		/// Payer data is bound to the control named notesFilter.
		/// </summary>
		private void LoadPayers()
		{
			var payerRelation = new PayerRelation { ListIds = new List<int>() };
			notesFilter.SetSource<PayerDTO, PayerEditorBinder>(payerRelation, ResourceStrings.GetString2(18067), DelegateCache.AddPayerValue1 ?? (DelegateCache.AddPayerValue1 = DelegateCache.Instance.ApplyPayerSortOrder)).
				Configure<PayerDTO>(DelegateCache.RemovePayerValue1 ?? (DelegateCache.RemovePayerValue1 = DelegateCache.Instance.DefinePayerQuery));
			notesFilter.RefreshLayout();
			notesFilter.ShowCheckPanel = false;
			notesFilter.ShowRequiredMark = false;
		}
		/// <summary>
		/// Draws only in row indicator cells. It also returns for negative row handles, which
		/// DevExpress uses for group and other special rows, and when the sender is not a GridView.
		/// </summary>
		private void DrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
		{
			var context = new RowIndicatorContext { indicatorArgs = e };
			if (!context.indicatorArgs.Info.IsRowIndicator)
				return;

			// The context holds the event args, so SetRowIndicatorImage can draw on them once
			// EnsureRowLoaded has the row.
			if (context.indicatorArgs.RowHandle < 0) return; if (!(sender is GridView view)) { return; } view.EnsureRowLoaded(context.indicatorArgs.RowHandle, context.SetRowIndicatorImage);
		}

		/// <summary>
		/// Resets the report, re-checks the selected orders, shows the viewer with the OrderSearch
		/// resource, applies a null filter and then hides the viewer again.
		/// </summary>
		private void ShowOrderSearch(object sender, EventArgs e)
		{
			reportGrid.ResetReport();
			ValidateSelectedOrders();
			reportGrid.ShowViewer(Resources.OrderSearch);
			reportGrid.ApplyFilter(null);
			reportGrid.HideViewer(null);
		}

		private void OnSearchRefreshed(object sender, SelectedRowsEventArgs e)
		{
			ValidateSelectedOrders();
		}

		/// <summary>
		/// Returns before any splash is shown when no orders are selected.
		/// </summary>
		private void ProcessBillingOrders(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			var selectedOrders = GetSelectedOrders().ToList();
			if (!selectedOrders.Any())
				return;

			// The splash locks the parent form while order keys are collected and the audit form
			// is built.
			SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
			var orderKeySelector = DelegateCache.OrderSearchCount2 ?? (DelegateCache.OrderSearchCount2 = DelegateCache.Instance.GetSearchOrderKey);
			using (var auditForm = new OrderAuditForm(selectedOrders.Select(orderKeySelector).ToList()))
			{
				// Closing the splash before ShowDialogTracked keeps it from staying over the modal
				// dialog; the using block disposes the form after the dialog closes.
				SplashHelper.CloseSplash(true);
				WinFormsHelpers.ShowDialogTracked(auditForm, this);
			}
		}
	}
}
