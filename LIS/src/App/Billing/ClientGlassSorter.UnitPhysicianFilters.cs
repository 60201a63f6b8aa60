/*
 * Builds the grid column layouts for unit and physician pick lists in a billing grid form. Each
 * configurator adds editable text columns in a fixed order and passes the status column to a
 * callback that sets the column caption from a resource string and fits its width. Each callback
 * delegate is built from the shared Instance on first use, stored in a field of DelegateCache, and
 * reused on later calls. The physician query setup hands two of these physician configurators to
 * OrderBy and ThenOrderBy.
 */
using DevExpress.Data;
using LIS.Express.ViewModels;
using LIS.Express.ViewModels.Physicians;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;

namespace App.Billing
{
	internal partial class ClientGlassSorter : GridForm
	{
		private sealed partial class DelegateCache
		{
			/// <summary>
			/// Adds Code, Name and StatusFormatted as editable string columns, in that order. Only
			/// the status column gets a customization callback, cached in SetUnitName.
			/// </summary>
			internal void ConfigureUnitFilter(GridColumnConfigurator<UnitGlassDTO> configurator)
			{
				configurator
					.AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
					.AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
					.AddEditableColumn<string>(x => x.StatusFormatted, SetUnitName ?? (SetUnitName = Instance.OnUnitCodeChanged), null, null, null, null, false, Priority2.None, null, null, null, null, false);
			}

			/// <summary>
			/// Runs as the status column callback despite its name. The caption comes from resource
			/// id 13842, which every status column in this class uses, and FitToBestWidth then
			/// sizes the column.
			/// </summary>
			internal void OnUnitCodeChanged(GridColumnBuilder2<UnitGlassDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
			}

			/// <summary>
			/// Builds the same three unit columns as ConfigureUnitFilter, but caches its status
			/// callback in SetUnitCode, so the two layouts keep separate delegates.
			/// </summary>
			internal void ConfigureUnitStatusFilter(GridColumnConfigurator<UnitGlassDTO> configurator)
			{
				configurator
					.AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
					.AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
					.AddEditableColumn<string>(x => x.StatusFormatted, SetUnitCode ?? (SetUnitCode = Instance.OnUnitStatusChanged), null, null, null, null, false, Priority2.None, null, null, null, null, false);
			}

			internal void OnUnitStatusChanged(GridColumnBuilder2<UnitGlassDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
			}

			/// <summary>
			/// Binds UnitDTO rows to UnitGlassDTO columns, adding Code and Name only. Each column
			/// has its own caption callback, cached in SetUnitAddress and SetUnitPhone.
			/// </summary>
			internal void ConfigureUnitCodeSort(GridBinder<UnitDTO, UnitGlassDTO> binder)
			{
				binder
					.AddColumn<string>(x => x.Code, SetUnitAddress ?? (SetUnitAddress = Instance.OnUnitCodeSortChanged), null, null, null)
					.AddColumn<string>(x => x.Name, SetUnitPhone ?? (SetUnitPhone = Instance.OnUnitNameFilterChanged), null, null, null);
			}

			/// <summary>
			/// Supplies the Code column caption from resource id 160893.
			/// </summary>
			internal void OnUnitCodeSortChanged(GridColumnBuilder2<UnitGlassDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(160893));
			}

			/// <summary>
			/// Supplies the Name column caption from resource id 160931.
			/// </summary>
			internal void OnUnitNameFilterChanged(GridColumnBuilder2<UnitGlassDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(160931));
			}

			/// <summary>
			/// Passes two column-configuration callbacks to the query, both with descending order.
			/// ThenOrderBy is chained after OrderBy, so the second callback comes after the first.
			/// </summary>
			internal void ConfigurePhysicianSort(IDtoQuery<PhysicianDTO, PhysicianGlassDTO> query)
			{
				query
					.OrderBy(PhysicianSortHandler ?? (PhysicianSortHandler = Instance.ConfigurePhysicianFilter), ColumnSortOrder.Descending)
					.ThenOrderBy(ClearPhysician ?? (ClearPhysician = Instance.ConfigurePhysicianNameSort), ColumnSortOrder.Descending);
			}

			/// <summary>
			/// Adds NPI, LastName, FirstName and StatusFormatted as editable string columns. Only
			/// the status column gets a callback, cached in PhysicianStatusHandler.
			/// </summary>
			internal void ConfigurePhysicianFilter(GridColumnConfigurator<PhysicianGlassDTO> configurator)
			{
				configurator
					.AddEditableColumn<string>(x => x.NPI, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
					.AddEditableColumn<string>(x => x.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
					.AddEditableColumn<string>(x => x.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
					.AddEditableColumn<string>(x => x.StatusFormatted, PhysicianStatusHandler ?? (PhysicianStatusHandler = Instance.OnPhysicianStatusChanged), null, null, null, null, false, Priority2.None, null, null, null, null, false);
			}

			internal void OnPhysicianStatusChanged(GridColumnBuilder2<PhysicianGlassDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
			}

			/// <summary>
			/// Builds the same four physician columns as ConfigurePhysicianFilter, with its status
			/// callback cached in PhysicianStatusFilterHandler.
			/// </summary>
			internal void ConfigurePhysicianNameSort(GridColumnConfigurator<PhysicianGlassDTO> configurator)
			{
				configurator
					.AddEditableColumn<string>(x => x.NPI, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
					.AddEditableColumn<string>(x => x.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
					.AddEditableColumn<string>(x => x.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
					.AddEditableColumn<string>(x => x.StatusFormatted, PhysicianStatusFilterHandler ?? (PhysicianStatusFilterHandler = Instance.OnPhysicianStatusFilterChanged), null, null, null, null, false, Priority2.None, null, null, null, null, false);
			}

			/// <summary>
			/// Like the other status callbacks, this sets the caption from resource id 13842 and
			/// fits the column to its content.
			/// </summary>
			internal void OnPhysicianStatusFilterChanged(GridColumnBuilder2<PhysicianGlassDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
			}
		}
	}
}
