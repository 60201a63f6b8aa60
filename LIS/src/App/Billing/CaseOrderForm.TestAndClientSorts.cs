/*
 * Caches delegates and defines the column setups they point to, used to lay out grids of test
 * items and client summaries and to order client and patient queries. Each grid setup chains a
 * Code column, a Name column and then an ActiveDisplay column whose caption comes from a single
 * resource string. The ActiveDisplay builder delegate is created from Instance on first use,
 * stored in a field and reused on later calls. The sort methods pass these column setups to the
 * query as a primary and a secondary descending key, so the column sets double as sort
 * definitions.
 */
using System;
using System.Linq.Expressions;
using DevExpress.Data;

namespace App.Billing
{
	internal partial class CaseOrderForm : GridForm
	{
		private sealed partial class DelegateCache
		{
			/// <summary>
			/// Each AddEditableColumn returns the configurator that the next call chains on, so the
			/// columns appear in call order: Code, Name, ActiveDisplay. Only the third column gets
			/// a builder callback.
			/// </summary>
			internal void ApplyEntryFilter(GridColumnConfigurator<TestItem> configurator)
			{
				GridColumnConfigurator<TestItem> withCode = configurator.AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
				GridColumnConfigurator<TestItem> withName = withCode.AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
				Expression<Func<TestItem, string>> activeDisplay = x => x.ActiveDisplay;
				// The callback is bound to Instance on the first call and kept in
				// CodeFilterHandler, so later calls pass the same delegate object.
				Action<GridColumnBuilder2<TestItem, string>> captionSetup = CodeFilterHandler ?? (CodeFilterHandler = Instance.ApplyCodeFilter2);
				withName.AddEditableColumn(activeDisplay, captionSetup, null, null, null, null, false, Priority2.None, null, null, null, null, false);
			}

			internal void ApplyCodeFilter2(GridColumnBuilder2<TestItem, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
			}

			/// <summary>
			/// Produces the same three columns and caption as ApplyEntryFilter, but caches its
			/// callback in a separate field, ActiveDisplayFilterHandler.
			/// </summary>
			internal void OrderEntries(GridColumnConfigurator<TestItem> configurator)
			{
				GridColumnConfigurator<TestItem> withCode = configurator.AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
				GridColumnConfigurator<TestItem> withName = withCode.AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
				withName.AddEditableColumn(x => x.ActiveDisplay, ActiveDisplayFilterHandler ?? (ActiveDisplayFilterHandler = Instance.ApplyActiveDisplayOrder), null, null, null, null, false, Priority2.None, null, null, null, null, false);
			}

			internal void ApplyActiveDisplayOrder(GridColumnBuilder2<TestItem, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
			}

			/// <summary>
			/// Uses plain AddColumn rather than the editable variant, and adds only Code and Name,
			/// with no ActiveDisplay column.
			/// </summary>
			internal void OrderEntriesByCodeName(GridConfigurator<TestItem> grid)
			{
				GridConfigurator<TestItem> withCode = grid.AddColumn(x => x.Code, null, null, null, null);
				withCode.AddColumn(x => x.Name, null, null, null, null);
			}

			internal void SortItemsByCode(IDtoQuery2<ClientSummary> query)
			{
				// Both keys sort descending. SortItems supplies the primary column set and
				// OrderItems the secondary one, and each delegate is cached in its own field after
				// first use.
				IDtoQuery2<ClientSummary> sorted = query.SortBy(ClientSortSetup ?? (ClientSortSetup = Instance.SortItems), ColumnSortOrder.Descending);
				Action<GridColumnConfigurator<ClientSummary>> thenSort = ClientSortReset ?? (ClientSortReset = Instance.OrderItems);
				sorted.ThenSortBy(thenSort, ColumnSortOrder.Descending);
			}

			internal void SortItems(GridColumnConfigurator<ClientSummary> configurator)
			{
				GridColumnConfigurator<ClientSummary> withCode = configurator.AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
				GridColumnConfigurator<ClientSummary> withName = withCode.AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
				Expression<Func<ClientSummary, string>> activeDisplay = x => x.ActiveDisplay;
				Action<GridColumnBuilder2<ClientSummary, string>> captionSetup = ClientTextSetup ?? (ClientTextSetup = Instance.ApplyActiveDisplaySort);
				withName.AddEditableColumn(activeDisplay, captionSetup, null, null, null, null, false, Priority2.None, null, null, null, null, false);
			}

			/// <summary>
			/// Unlike the TestItem caption setups, this sets the caption without calling
			/// FitToBestWidth.
			/// </summary>
			internal void ApplyActiveDisplaySort(GridColumnBuilder2<ClientSummary, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(13842));
			}

			internal void OrderItems(GridColumnConfigurator<ClientSummary> configurator)
			{
				GridColumnConfigurator<ClientSummary> withCode = configurator.AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
				GridColumnConfigurator<ClientSummary> withName = withCode.AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
				Expression<Func<ClientSummary, string>> activeDisplay = x => x.ActiveDisplay;
				Action<GridColumnBuilder2<ClientSummary, string>> captionSetup = ClientTextReset ?? (ClientTextReset = Instance.ApplyItemOrder);
				withName.AddEditableColumn(activeDisplay, captionSetup, null, null, null, null, false, Priority2.None, null, null, null, null, false);
			}

			internal void ApplyItemOrder(GridColumnBuilder2<ClientSummary, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(13842));
			}

			/// <summary>
			/// Mirrors OrderEntriesByCodeName for client summaries: plain Code and Name columns
			/// only.
			/// </summary>
			internal void OrderItemsByCodeName(GridConfigurator<ClientSummary> grid)
			{
				GridConfigurator<ClientSummary> withCode = grid.AddColumn(x => x.Code, null, null, null, null);
				withCode.AddColumn(x => x.Name, null, null, null, null);
			}

			internal void SortPatients(IDtoQuery<MIVITIX.Core.DataTransferObjects.OrderEntry.Patients.PatientDTO, PatientModel2> query)
			{
				// Follows the same pattern as SortItemsByCode for patient rows. It uses OrderBy
				// with ConfigurePatientGridFilters as the first descending key and ThenOrderBy
				// with ConfigureGridFilters as the second.
				IDtoQuery<MIVITIX.Core.DataTransferObjects.OrderEntry.Patients.PatientDTO, PatientModel2> sorted = query.OrderBy(PatientCodeSortHandler ?? (PatientCodeSortHandler = Instance.ConfigurePatientGridFilters), ColumnSortOrder.Descending);
				Action<GridColumnConfigurator<PatientModel2>> thenSort = PatientNameSortHandler ?? (PatientNameSortHandler = Instance.ConfigureGridFilters);
				sorted.ThenOrderBy(thenSort, ColumnSortOrder.Descending);
			}
		}
	}
}
