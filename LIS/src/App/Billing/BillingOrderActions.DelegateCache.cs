/*
 * Supplies the small callbacks that billing order grids and a test lookup query are built from:
 * column setups for BillingOrderSearchDTO fields, Id and text selectors, billing-status
 * predicates, value converters and test sort configurators. Apart from the four static delegate
 * fields, none of the methods read or write any state. SortTestsByName passes BuildCodeSort and
 * BuildCodeOrNameFilter to the query as ordering configurators, each stored in a static field the
 * first time it is needed. Each of those configurators adds Code, Name and StatusFormatted columns
 * and styles the status column through another delegate cached the same way.
 */
using System;
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
	internal partial class BillingOrderActions : GridEditForm
	{
		private sealed partial class DelegateCache
		{
			/// <summary>
			/// Static caches for delegates bound through Instance, shared by every DelegateCache
			/// object; each stays null until first use and is then reused, so only one delegate per
			/// field is created once the field is set.
			/// </summary>
			public static Action<GridColumnConfigurator<TestSummary>> SortByCodeAction;
			public static Action<GridColumnConfigurator<TestSummary>> SortByNameAction;
			public static Action<GridColumnBuilder2<TestSummary, string>> NameFilterAction;
			public static Action<GridColumnBuilder2<TestSummary, string>> StatusFilterAction;
			/// <summary>
			/// Most column setups below set a caption and hide the column by default; some also fix
			/// a width in pixels, and none changes the bound field.
			/// </summary>
			internal void ConfigureAccountNumber(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(285799)).WithVisible(false);
			}

			/// <summary>
			/// Besides being hidden, the sequence column calls HideFromCustomization, as
			/// ConfigureVisitId does, unlike the other hidden columns here.
			/// </summary>
			internal void ConfigureSequence(GridColumnBuilder2<BillingOrderSearchDTO, int?> column)
			{
				column.WithCaption(ResourceStrings.GetString2(6033)).WithVisible(false).HideFromCustomization();
			}

			internal void ConfigurePatientName(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(285700)).WithVisible(false);
			}

			internal void ConfigureVisitId(GridColumnBuilder2<BillingOrderSearchDTO, int?> column)
			{
				column.WithCaption(ResourceStrings.GetString2(6048)).WithVisible(false).HideFromCustomization();
			}

			internal void ConfigureProviderName(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(285782)).WithVisible(false);
			}

			internal void ConfigureClaimNumber(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(398567)).WithVisible(false);
			}

			internal void ConfigureServiceDate(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(107394)).WithVisible(false);
			}

			internal void ConfigureNoteColumn2(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(412890)).WithVisible(false).WithWidth(90);
			}

			internal void ConfigureInsurer(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(124233)).WithVisible(false);
			}

			internal void ConfigureInsurerWidth(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(151240)).WithVisible(false).WithWidth(90);
			}

			internal void ConfigureBatchNumber(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(20067)).WithVisible(false).WithWidth(90);
			}

			internal void ConfigureAmountDue(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(408572)).WithVisible(false).WithWidth(60);
			}

			internal void ConfigureProcedureCode(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(412919)).WithVisible(false).WithWidth(90);
			}

			internal void ConfigureModifierCode(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(412934)).WithVisible(false).WithWidth(90);
			}

			internal void ConfigureFacilityName(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(412949)).WithVisible(false).WithWidth(90);
			}

			internal void ConfigureReferringProvider(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(412978)).WithVisible(false).WithWidth(90);
			}

			internal void ConfigureStatusNote(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(413007)).WithVisible(false).WithWidth(50);
			}

			/// <summary>
			/// Only the caption is set, so this column keeps the builder's default visibility and
			/// width, unlike the columns above.
			/// </summary>
			internal void ConfigureEligibilityStatus(GridColumnBuilder2<BillingOrderSearchDTO, EligibilityProcessingStatus?> column)
			{
				column.WithCaption(ResourceStrings.GetString2(398596));
			}

			/// <summary>
			/// GetOrderId2, GetOrderKey, GetOrderIdFromOrder and GetOrderIdFromRow all return the
			/// same order.Id.
			/// </summary>
			internal int GetOrderId2(BillingOrderSearchDTO order)
			{
				return order.Id;
			}

			internal int GetOrderKey(BillingOrderSearchDTO order)
			{
				return order.Id;
			}

			internal string GetDiagnosisCode(DiagnosisDTO diagnosis)
			{
				return diagnosis.Code;
			}

			internal string GetDiagnosisName(DiagnosisDTO diagnosis)
			{
				return diagnosis.Name;
			}

			/// <summary>
			/// True only when the requisition status is Open; every other status yields false.
			/// </summary>
			internal bool IsOrderStatusPending(BillingOrderSearchDTO order)
			{
				return order.OrderStatusJob == OrderRequisitionStatus.Open;
			}

			/// <summary>
			/// Despite the name, this is true for every billing status except NotBillable, Hold
			/// included.
			/// </summary>
			internal bool IsNotOnHold(BillingOrderSearchDTO order)
			{
				return order.OrderBillingStatus != BillingStatus.NotBillable;
			}

			/// <summary>
			/// True for Unbilled, ReadyForBilling and BillingInProgress, false otherwise; for
			/// example Hold passes the first test and then fails the BillingInProgress comparison.
			/// </summary>
			internal bool IsActionable(BillingOrderSearchDTO order)
			{
				if (order.OrderBillingStatus != BillingStatus.Unbilled && order.OrderBillingStatus != BillingStatus.ReadyForBilling)
				{
					return order.OrderBillingStatus == BillingStatus.BillingInProgress;
				}
				return true;
			}

			internal bool IsBillingOnHold(BillingOrderSearchDTO order)
			{
				return order.OrderBillingStatus == BillingStatus.Hold;
			}

			internal bool IsBillingNew(BillingOrderSearchDTO order)
			{
				return order.OrderBillingStatus == BillingStatus.Unbilled;
			}

			/// <summary>
			/// value must be non-null, since calling ToString on null throws
			/// NullReferenceException.
			/// </summary>
			internal string ToDisplayText(object value)
			{
				return value.ToString();
			}

			/// <summary>
			/// This is an unboxing cast, so value must hold a TestType; a null value throws.
			/// </summary>
			internal TestType ToTestType(object value)
			{
				return (TestType)value;
			}

			internal BillingStatus PassThroughBillingStatus(BillingStatus status)
			{
				return status;
			}

			/// <summary>
			/// The flag is compared, case-sensitively, with the string EnumHelper produces for
			/// ResultFlagNumeric.InvalidReflex; a null flag, or any other text, returns true.
			/// </summary>
			internal bool IsNotDisputedFlag(string flag)
			{
				return flag != EnumHelper.ValueToString(ResultFlagNumeric.InvalidReflex, true);
			}

			internal int GetOrderIdFromOrder(BillingOrderSearchDTO order)
			{
				return order.Id;
			}

			internal int GetOrderIdFromRow(BillingOrderSearchDTO order)
			{
				return order.Id;
			}

			internal int GetRequiredResultId(RequiredResultDTO result)
			{
				return result.Id;
			}

			/// <summary>
			/// Both orderings are descending: BuildCodeSort sets the primary ordering and
			/// BuildCodeOrNameFilter the secondary one. Each delegate is created through Instance
			/// on the first call and taken from its static field after that.
			/// </summary>
			internal void SortTestsByName(IDtoQuery<TestWithoutRelationsDTO, TestSummary> query)
			{
				query.OrderBy(SortByCodeAction ?? (SortByCodeAction = Instance.BuildCodeSort), DevExpress.Data.ColumnSortOrder.Descending).ThenOrderBy(SortByNameAction ?? (SortByNameAction = Instance.BuildCodeOrNameFilter), DevExpress.Data.ColumnSortOrder.Descending);
			}

			/// <summary>
			/// Adds Code, Name and StatusFormatted as editable columns with the remaining options
			/// left at null, false or None; only the status column gets a setup delegate,
			/// ApplyNameFilter, which is cached in NameFilterAction.
			/// </summary>
			internal void BuildCodeSort(GridColumnConfigurator<TestSummary> configurator)
			{
				configurator.AddEditableColumn(test => test.Code, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false).AddEditableColumn(test => test.Name, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false).AddEditableColumn(test => test.StatusFormatted, NameFilterAction ?? (NameFilterAction = Instance.ApplyNameFilter), null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
			}

			internal void ApplyNameFilter(GridColumnBuilder2<TestSummary, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
			}

			/// <summary>
			/// Adds the same three columns as BuildCodeSort; the only difference is that the status
			/// column is styled through StatusFilterAction and ApplyStatusFilter.
			/// </summary>
			internal void BuildCodeOrNameFilter(GridColumnConfigurator<TestSummary> configurator)
			{
				configurator.AddEditableColumn(test => test.Code, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false).AddEditableColumn(test => test.Name, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false).AddEditableColumn(test => test.StatusFormatted, StatusFilterAction ?? (StatusFilterAction = Instance.ApplyStatusFilter), null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
			}

			/// <summary>
			/// Sets the same caption and best-fit width as ApplyNameFilter, so both status columns
			/// look alike.
			/// </summary>
			internal void ApplyStatusFilter(GridColumnBuilder2<TestSummary, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
			}
		}
	}
}
