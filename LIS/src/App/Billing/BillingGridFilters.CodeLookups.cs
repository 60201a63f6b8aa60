/*
 * Fills the lookup selectors of the billing filter form. Clients and bill types are bound to id
 * lists that are fetched on a background thread only when RowLimit has a value. Choosing a charge
 * type picks the loader that fills chargeTarget. CPT codes are then fetched for the selected
 * department and charge. The shared isEditingExisting flag keeps LoadCptCodes idle while
 * ApplyChargeSelection reloads chargeTarget.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LIS.Express.ViewModels;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing
{
	[Area(typeof(LocaleEntry60))]
	internal partial class BillingGridFilters : EntityEditForm
	{
		private async void LoadClients()
		{
			// When RowLimit is null, this empty list is what BindLoader receives.
			List<int> ids = new List<int>();
			if (RowLimit.HasValue)
			{
				// The id query runs on the thread pool, and binding waits until it returns;
				// callers of this async void method cannot await it.
				ids = await Task.Run<List<int>>(GetClientIds);
			}
			clientSelector.BindLoader<ClientDTO, ClientGlassDTO, ClientEditForm>(ids, ResourceStrings.GetString2(17756), DelegateCache.Instance.SortClientGrid).InitializeData<ClientDTO, ClientGlassDTO>(DelegateCache.Instance.FilterClientsByCodeName);
			clientSelector.ToggleCustomization();
		}

		private async void LoadBillTypes()
		{
			List<int> ids = new List<int>();
			BillTypeDbRelation relation = new BillTypeDbRelation();
			if (RowLimit.HasValue)
			{
				ids = await Task.Run<List<int>>(GetBillTypeIds);
				// Id is set from RowLimit only alongside fetched ids; otherwise it keeps its
				// default.
				relation.Id = RowLimit.Value;
			}
			relation.ListIds = ids;
			billTypeSelector.SetSource<BillTypeDTO, BillTypeEditor>(relation, ResourceStrings.GetString2(17694), DelegateCache.Instance.SortBillTypesByCode).Configure<BillTypeDTO>(DelegateCache.Instance.ConfigureBillTypeFilters);
			billTypeSelector.RefreshLayout();
		}

		private async void LoadCptCodes()
		{
			ChargeRequest request = new ChargeRequest();
			if (isEditingExisting)
			{
				// Skips fetching while ApplyChargeSelection is clearing and reloading
				// chargeTarget.
				return;
			}
			request.DepartmentId = chargeTarget.SelectedRowId;
			if (!request.DepartmentId.HasValue)
			{
				return;
			}
			EnumItem item = chargeComboBox.SelectedItem as EnumItem;
			if (item == null)
			{
				return;
			}
			request.Charge = (BillingCharge)item.Value;
			// Runs only when both a department row and an EnumItem charge are selected.
			List<CptCodeDTO> codes = await Task.Run<List<CptCodeDTO>>(request.FetchCptCodes);
			cptCodeGrid.SetItems(codes);
		}

		private async void ApplyChargeSelection()
		{
			chargeTarget.ClearEntity();
			if (chargeComboBox.SelectedItem == null || !(chargeComboBox.SelectedItem is EnumItem item))
			{
				chargeTarget.Enabled = false;
				return;
			}
			// Set before clearing and loading, and reset only after LoadDataAsync completes.
			isEditingExisting = true;
			chargeTarget.ClearEntity();
			switch ((BillingCharge)item.Value)
			{
			case BillingCharge.Test:
				LoadTests();
				break;
			case BillingCharge.AdditionalFee:
				LoadAdditionalFees();
				break;
			case BillingCharge.Procedure:
				LoadProcedures();
				break;
			case BillingCharge.TravelFee:
				LoadTravelFees();
				break;
			case BillingCharge.Organism:
				LoadOrganisms();
				break;
			case BillingCharge.Sensitivity:
				LoadSensitivities();
				break;
			default:
				chargeTarget.Enabled = false;
				break;
			}
			chargeTarget.Enabled = true;
			await chargeTarget.LoadDataAsync();
			isEditingExisting = false;
		}
	}
}
