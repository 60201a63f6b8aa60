/*
 * Configures grid columns, sort order and lookup sources for the billing charges form.
 * DelegateCache keeps static delegate fields that are filled on first use from methods of its
 * single Instance, so later calls reuse the same delegate objects. Each Load…Closure class holds a
 * query in a public field that must be set before its configuration method runs. That method hands
 * the query to a lookup or grid builder, picks value and display members from resource strings,
 * and adds the lookup's columns.
 */
using System;
using System.Linq;
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using LIS.Express.Controls.ExpressOrderRequisitionFeesControl.ViewModels;

namespace App.Billing
{
	internal partial class BillingChargesForm : ScannerForm
	{
		private sealed partial class DelegateCache
		{
			/// <summary>
			/// These cached delegates stay null until first use, when the `??` assignments in the
			/// methods below store a delegate built from Instance.
			/// </summary>
			public static Action<GridColumnConfigurator<TestSummary>> CodeSorter;
			public static Action<GridColumnConfigurator<TestSummary>> NameOrderer;
			public static Action<GridColumnBuilder2<TestSummary, string>> RowValueNoteSetter;
			public static Action<GridColumnBuilder2<TestSummary, string>> RowValueLabelSetter;
			/// <summary>
			/// This is the one shared instance whose methods back the cached delegates.
			/// </summary>
			public static readonly DelegateCache Instance = new DelegateCache();

			internal void SortByCodeThenName(IDtoQuery<TestWithoutRelationsDTO, TestSummary> query)
			{
				// Both sort keys run descending, and the `??` assignment keeps each delegate after
				// the first call so it is not rebuilt.
				query.OrderBy(CodeSorter ?? (CodeSorter = Instance.ConfigureStatusColumns), ColumnSortOrder.Descending)
					.ThenOrderBy(NameOrderer ?? (NameOrderer = Instance.ConfigureStatusSortOrder), ColumnSortOrder.Descending);
			}

			internal void ConfigureStatusColumns(GridColumnConfigurator<TestSummary> columns)
			{
				// Only the StatusFormatted column gets extra setup, through a cached delegate that
				// sets its caption.
				columns.AddEditableColumn(x => x.Code)
					.AddEditableColumn(x => x.Name)
					.AddEditableColumn(x => x.Type)
					.AddEditableColumn(x => x.StatusFormatted, RowValueNoteSetter ?? (RowValueNoteSetter = Instance.ApplyStatusFormattedCaption));
			}

			internal void ApplyStatusFormattedCaption(GridColumnBuilder2<TestSummary, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
			}

			internal void ConfigureStatusSortOrder(GridColumnConfigurator<TestSummary> columns)
			{
				// The columns and caption string match ConfigureStatusColumns, but this method
				// caches its status delegate in a separate field.
				columns.AddEditableColumn(x => x.Code)
					.AddEditableColumn(x => x.Name)
					.AddEditableColumn(x => x.Type)
					.AddEditableColumn(x => x.StatusFormatted, RowValueLabelSetter ?? (RowValueLabelSetter = Instance.ApplyStatusFormattedHeader));
			}

			internal void ApplyStatusFormattedHeader(GridColumnBuilder2<TestSummary, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
			}

			internal void ApplyCodeNameTypeFilter(GridBinder<TestWithoutRelationsDTO, TestSummary> binder)
			{
				// The columns are added as Code, Type, Name, unlike the Code, Name, Type order
				// used in the column configurators above.
				binder.AddColumn(x => x.Code)
					.AddColumn(x => x.Type)
					.AddColumn(x => x.Name);
			}

			internal bool IsNotNull(TravelFeeVM travelFee)
			{
				return travelFee != null;
			}

			/// <summary>
			/// This reads TravelFeeId straight from the argument, so a null travel fee throws and
			/// must be excluded first, as IsNotNull allows.
			/// </summary>
			internal int GetTravelFeeId(TravelFeeVM travelFee)
			{
				return travelFee.TravelFeeId;
			}

			internal bool IsSpecialCharge(PriceSearchDTO priceSearch)
			{
				// This returns true only when the type is BillingChargeType.Test, and false for
				// every other charge type.
				return priceSearch.Type == BillingChargeType.Test;
			}
		}

		private sealed class LoadBillTypesClosure
		{
			/// <summary>
			/// This field must be assigned before ConfigureLookUp, which passes it unchanged to
			/// WithQuery.
			/// </summary>
			public IQueryable<BillTypeDTO> billTypes;

			public LoadBillTypesClosure()
			{
			}

			internal void ConfigureLookUp(LookUpDataSource<BillTypeDTO> source)
			{
				// The same resource string is passed both as the third WithQuery argument and as
				// the value member.
				source.WithQuery(billTypes, null, ResourceStrings.GetString2(82514))
					.WithDisplayMember(ResourceStrings.GetString2(160931))
					.WithValueMember(ResourceStrings.GetString2(82514))
					.AddColumn(x => x.Code)
					.AddColumn(x => x.Name)
					.AddColumn(x => x.Active, DelegateCache.BillTypeActiveSetter ?? (DelegateCache.BillTypeActiveSetter = DelegateCache.Instance.ApplyBillTypeFilter));
			}
		}

		private sealed class LoadClientsClosure
		{
			/// <summary>
			/// This field must be assigned before ConfigureLookUp, which passes it unchanged to
			/// WithQuery.
			/// </summary>
			public IQueryable<ClientDTO> clients;

			public LoadClientsClosure()
			{
			}

			internal void ConfigureLookUp(LookUpDataSource<ClientDTO> source)
			{
				source.WithQuery(clients, null, ResourceStrings.GetString2(82514))
					.WithDisplayMember(ResourceStrings.GetString2(160931))
					.WithValueMember(ResourceStrings.GetString2(82514))
					.AddColumn(x => x.Code)
					.AddColumn(x => x.Name)
					.AddColumn(x => x.Active, DelegateCache.ClientFlagSetter ?? (DelegateCache.ClientFlagSetter = DelegateCache.Instance.ApplyClientFilter));
			}
		}

		/// <summary>
		/// The patients field must be assigned before ApplyPatientFilter is called.
		/// </summary>
		private sealed class LoadPatientsClosure
		{
			public IQueryable<PatientDTO> patients;

			internal void ApplyPatientFilter(LookUpDataSource<PatientDTO> source)
			{
				// Here the value member is set before the display member, and the display member
				// uses a different resource string from the other lookups. The Active column is
				// hidden, so it is loaded but not shown.
				source.WithQuery(patients, null, ResourceStrings.GetString2(82514))
					.WithValueMember(ResourceStrings.GetString2(82514))
					.WithDisplayMember(ResourceStrings.GetString2(325408))
					.AddColumn<string>(it => it.LastName)
					.AddColumn<string>(it => it.FirstName)
					.AddColumn(it => it.Active, column => column.WithVisible(false));
			}
		}

		/// <summary>
		/// The travelFees field must be assigned before ApplyTravelFeeFilter is called.
		/// </summary>
		private sealed class LoadTravelFeesClosure
		{
			public IQueryable<TravelFeeDTO> travelFees;

			internal void ApplyTravelFeeFilter(GridLookUpBuilder<TravelFeeVM, TravelFeeDTO> lookUp)
			{
				// This uses WithSource on a grid lookup builder, and the trailing nulls on each
				// AddColumn leave its optional arguments unset. The active state is shown through
				// ActiveDisplay, which takes the same caption string as the status column above.
				lookUp.WithSource(travelFees, null, ResourceStrings.GetString2(82514))
					.WithDisplayMember(ResourceStrings.GetString2(160931))
					.WithValueMember(ResourceStrings.GetString2(82514))
					.AddColumn(x => x.Code, null, null, null, null)
					.AddColumn(x => x.Name, null, null, null, null)
					.AddColumn(x => x.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null);
			}
		}
	}
}
