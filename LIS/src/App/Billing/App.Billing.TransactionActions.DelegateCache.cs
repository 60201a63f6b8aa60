/*
 * Supplies grid-column and query-sort callbacks for payer, client-summary and patient grids.
 * Static delegate fields cache method references bound to one shared instance; each is filled on
 * first use, so later calls reuse the same delegate object. The query methods sort descending by
 * one column chain and then by a second one. The column builders add Code, Name and ActiveDisplay
 * columns, and the last of these gets a caption callback that reads resource entry 13842.
 */
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;

namespace App.Billing
{
	internal partial class TransactionActions : GridForm
	{
		private sealed partial class DelegateCache
		{
			/// <summary>
			/// Shared target for every cached delegate below, so the delegates never bind to a
			/// fresh instance.
			/// </summary>
			public static readonly DelegateCache Instance = new DelegateCache();
			/// <summary>
			/// Stays null until BuildPayerCodeSort first runs, then holds the same reference for
			/// the rest of the process.
			/// </summary>
			public static System.Action<GridColumnBuilder2<PayerDTO, string>> PayerActiveDisplayHandler;
			public static System.Action<GridColumnConfigurator<ClientSummary>> CodeSortHandler;
			public static System.Action<GridColumnConfigurator<ClientSummary>> InvoiceRowDetailColumnConfigurator;
			public static System.Action<GridColumnBuilder2<ClientSummary, string>> DtoActiveDisplayHandler;
			public static System.Action<GridColumnBuilder2<ClientSummary, string>> DisplaySortHandler;
			public static System.Action<GridColumnConfigurator<PatientModel2>> PatientCodeSortHandler;
			public static System.Action<GridColumnConfigurator<PatientModel2>> PatientNameSortHandler;

			/// <summary>
			/// Adds three editable columns in the order Code, Name, ActiveDisplay; only the third
			/// one receives a builder callback.
			/// </summary>
			internal void BuildPayerCodeSort(GridColumnConfigurator<PayerDTO> configurator)
			{
				// The null check binds the delegate once, so repeated grid setups pass an
				// identical delegate instead of allocating a new one.
				if (PayerActiveDisplayHandler == null)
				{
					PayerActiveDisplayHandler = Instance.ApplyPayerActiveDisplay;
				}
				configurator
					.AddEditableColumn<string>(payer => payer.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
					.AddEditableColumn<string>(payer => payer.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
					.AddEditableColumn<string>(payer => payer.ActiveDisplay, PayerActiveDisplayHandler, null, null, null, null, false, Priority2.None, null, null, null, null, false);
			}

			/// <summary>
			/// Gives the payer ActiveDisplay column its caption; the same resource entry is used by
			/// the two client-summary caption builders.
			/// </summary>
			internal void ApplyPayerActiveDisplay(GridColumnBuilder2<PayerDTO, string> builder)
			{
				builder.WithCaption(ResourceStrings.GetString2(13842));
			}

			/// <summary>
			/// Builds a plain column list of Code then Name, with no callbacks and no editable
			/// columns.
			/// </summary>
			internal void BuildPayerOrdering(GridConfigurator<PayerDTO> configurator)
			{
				configurator
					.AddColumn<string>(payer => payer.Code, null, null, null, null)
					.AddColumn<string>(payer => payer.Name, null, null, null, null);
			}

			/// <summary>
			/// Both sort keys are lazily cached in the same way, and both run descending; the
			/// second key applies only where the first compares equal.
			/// </summary>
			internal void ApplyCodeSort(IDtoQuery2<ClientSummary> query)
			{
				if (CodeSortHandler == null)
				{
					CodeSortHandler = Instance.BuildSortedCodeNameChain;
				}
				if (InvoiceRowDetailColumnConfigurator == null)
				{
					InvoiceRowDetailColumnConfigurator = Instance.BuildSortedNameChain;
				}
				query.SortBy(CodeSortHandler, ColumnSortOrder.Descending)
					.ThenSortBy(InvoiceRowDetailColumnConfigurator, ColumnSortOrder.Descending);
			}

			/// <summary>
			/// Used as the primary sort key; the column set matches BuildSortedNameChain, and only
			/// the caption delegate differs.
			/// </summary>
			internal void BuildSortedCodeNameChain(GridColumnConfigurator<ClientSummary> configurator)
			{
				if (DtoActiveDisplayHandler == null)
				{
					DtoActiveDisplayHandler = Instance.ApplyDtoDisplay;
				}
				configurator
					.AddEditableColumn<string>(client => client.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
					.AddEditableColumn<string>(client => client.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
					.AddEditableColumn<string>(client => client.ActiveDisplay, DtoActiveDisplayHandler, null, null, null, null, false, Priority2.None, null, null, null, null, false);
			}

			internal void ApplyDtoDisplay(GridColumnBuilder2<ClientSummary, string> builder)
			{
				builder.WithCaption(ResourceStrings.GetString2(13842));
			}

			/// <summary>
			/// Used as the secondary sort key and builds the same three columns, with its
			/// ActiveDisplay caption set through DisplaySortHandler.
			/// </summary>
			internal void BuildSortedNameChain(GridColumnConfigurator<ClientSummary> configurator)
			{
				if (DisplaySortHandler == null)
				{
					DisplaySortHandler = Instance.ApplyDisplaySort;
				}
				configurator
					.AddEditableColumn<string>(client => client.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
					.AddEditableColumn<string>(client => client.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
					.AddEditableColumn<string>(client => client.ActiveDisplay, DisplaySortHandler, null, null, null, null, false, Priority2.None, null, null, null, null, false);
			}

			internal void ApplyDisplaySort(GridColumnBuilder2<ClientSummary, string> builder)
			{
				builder.WithCaption(ResourceStrings.GetString2(13842));
			}

			/// <summary>
			/// Lists client columns Code then Name, mirroring BuildPayerOrdering for the
			/// client-summary type.
			/// </summary>
			internal void BuildCodeNameOrdering(GridConfigurator<ClientSummary> configurator)
			{
				configurator
					.AddColumn<string>(client => client.Code, null, null, null, null)
					.AddColumn<string>(client => client.Name, null, null, null, null);
			}

			/// <summary>
			/// Orders patients descending by the BuildPatientFilters chain, then by
			/// BuildPatientSearchFilters, with both delegates cached on first call.
			/// </summary>
			internal void SortPatientColumns(IDtoQuery<PatientDTO, PatientModel2> query)
			{
				if (PatientCodeSortHandler == null)
				{
					PatientCodeSortHandler = Instance.BuildPatientFilters;
				}
				if (PatientNameSortHandler == null)
				{
					PatientNameSortHandler = Instance.BuildPatientSearchFilters;
				}
				query.OrderBy(PatientCodeSortHandler, ColumnSortOrder.Descending)
					.ThenOrderBy(PatientNameSortHandler, ColumnSortOrder.Descending);
			}
		}
	}
}
