/*
 * Supplies the callbacks that the additional-fees form passes to its grid and query builders, as
 * methods bound to Instance rather than new closures. The column builders add code, name and a
 * status-style column in that order. Only the last column gets a setup callback, which sets its
 * caption. Each callback is stored in a static field the first time it is needed, so later builds
 * reuse that same delegate. The pathology prefix query sorts descending by two column sets. The
 * other members are one-property getters and single-column tweaks.
 */
using System;
using System.Collections.Generic;
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
	internal partial class AdditionalFeesForm : ResultEntryForm3
	{
		private sealed partial class DelegateCache
		{
			/// <summary>
			/// Each field stays null until its build method first runs, and then holds the delegate
			/// that every later call passes on.
			/// </summary>
			public static Action<GridColumnBuilder2<AditionalFeeDTO, string>> AdditionalFeeCodeSortHandler;
			public static Action<GridColumnBuilder2<AditionalFeeDTO, string>> AdditionalFeeNameSortHandler;
			public static Action<GridColumnConfigurator<PathologyPrefix2>> PathologyCodeOrderHandler;
			public static Action<GridColumnConfigurator<PathologyPrefix2>> PathologyNameOrderHandler;
			public static Action<GridColumnBuilder2<PathologyPrefix2, string>> PathologyCodeSortHandler;
			public static Action<GridColumnBuilder2<PathologyPrefix2, string>> PathologyNameSortHandler;
			/// <summary>
			/// The ?? assignment stores Instance.ApplyAdditionalFeeCodeSort on the first call and
			/// passes it in the same expression, so the delegate is created only once.
			/// </summary>
			internal void BuildAdditionalFeeSortByCode(GridColumnConfigurator<AditionalFeeDTO> configurator)
			{
				configurator
					.AddEditableColumn(fee => fee.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
					.AddEditableColumn(fee => fee.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
					.AddEditableColumn(fee => fee.ActiveDisplay, AdditionalFeeCodeSortHandler ?? (AdditionalFeeCodeSortHandler = Instance.ApplyAdditionalFeeCodeSort), null, null, null, null, false, Priority2.None, null, null, null, null, false);
			}

			internal void ApplyAdditionalFeeCodeSort(GridColumnBuilder2<AditionalFeeDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(13842));
			}

			/// <summary>
			/// Builds the same three fee columns as BuildAdditionalFeeSortByCode, but caches its
			/// caption callback in AdditionalFeeNameSortHandler instead.
			/// </summary>
			internal void BuildAdditionalFeeThenSortByCode(GridColumnConfigurator<AditionalFeeDTO> configurator)
			{
				configurator
					.AddEditableColumn(fee => fee.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
					.AddEditableColumn(fee => fee.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
					.AddEditableColumn(fee => fee.ActiveDisplay, AdditionalFeeNameSortHandler ?? (AdditionalFeeNameSortHandler = Instance.ApplyAdditionalFeeNameSort), null, null, null, null, false, Priority2.None, null, null, null, null, false);
			}

			internal void ApplyAdditionalFeeNameSort(GridColumnBuilder2<AditionalFeeDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(13842));
			}

			/// <summary>
			/// Links the given fee by its Id and gives it the Bill charge level. The fee must not
			/// be null, because its Id is read.
			/// </summary>
			internal M2MBillingAdditionalFeeOrderDTO CreateAdditionalFeeOrder(AditionalFeeDTO fee)
			{
				return new M2MBillingAdditionalFeeOrderDTO
				{
					AdditionalFeeId = fee.Id,
					BillingLevel = BillChargeStatus.Bill
				};
			}

			internal int GetAdditionalFeeId(AdditionalFeeItem item)
			{
				return item.Id;
			}

			/// <summary>
			/// Orders the results descending by the columns from BuildPathologyCodeOrder, then
			/// descending by those from BuildPathologyNameOrder. Each order callback is cached in
			/// its own static field on first use.
			/// </summary>
			internal void BuildPathologyCodeSort(IDtoQuery<PathologyPrefixDTO, PathologyPrefix2> query)
			{
				query
					.OrderBy(PathologyCodeOrderHandler ?? (PathologyCodeOrderHandler = Instance.BuildPathologyCodeOrder), ColumnSortOrder.Descending)
					.ThenOrderBy(PathologyNameOrderHandler ?? (PathologyNameOrderHandler = Instance.BuildPathologyNameOrder), ColumnSortOrder.Descending);
			}

			/// <summary>
			/// Adds code, name and StatusFormatted columns for pathology prefixes. Only the last
			/// column gets a callback, which is cached in PathologyCodeSortHandler.
			/// </summary>
			internal void BuildPathologyCodeOrder(GridColumnConfigurator<PathologyPrefix2> configurator)
			{
				configurator
					.AddEditableColumn(prefix => prefix.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
					.AddEditableColumn(prefix => prefix.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
					.AddEditableColumn(prefix => prefix.StatusFormatted, PathologyCodeSortHandler ?? (PathologyCodeSortHandler = Instance.ApplyPathologyCodeSort), null, null, null, null, false, Priority2.None, null, null, null, null, false);
			}

			/// <summary>
			/// Unlike the fee caption callbacks, this one also fits the column to its content after
			/// setting the caption.
			/// </summary>
			internal void ApplyPathologyCodeSort(GridColumnBuilder2<PathologyPrefix2, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
			}

			/// <summary>
			/// Builds the same three columns as BuildPathologyCodeOrder, but caches its callback in
			/// PathologyNameSortHandler.
			/// </summary>
			internal void BuildPathologyNameOrder(GridColumnConfigurator<PathologyPrefix2> configurator)
			{
				configurator
					.AddEditableColumn(prefix => prefix.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
					.AddEditableColumn(prefix => prefix.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
					.AddEditableColumn(prefix => prefix.StatusFormatted, PathologyNameSortHandler ?? (PathologyNameSortHandler = Instance.ApplyPathologyStatusSort), null, null, null, null, false, Priority2.None, null, null, null, null, false);
			}

			internal void ApplyPathologyStatusSort(GridColumnBuilder2<PathologyPrefix2, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
			}

			/// <summary>
			/// This getter and the ones below each read one property, so callers can pass them as
			/// method groups instead of lambdas.
			/// </summary>
			internal int GetPathologyId(PathologyPrefix2 prefix)
			{
				return prefix.Id;
			}

			internal string GetPathologyCode(PathologyPrefix2 prefix)
			{
				return prefix.Code;
			}

			internal int GetSortValue(PathologyReportItem item)
			{
				return item.Sort;
			}

			internal IEnumerable<EditableResult> GetResults(AdditionalFeeItem item)
			{
				return item.Results;
			}

			internal bool GetHasChanges(PatientOrder order)
			{
				return order.HasChanges;
			}

			internal bool GetRecordHasChanges(EditableResult result)
			{
				return result.HasChanges;
			}

			internal int GetRecordId(PatientOrder order)
			{
				return order.Id;
			}

			/// <summary>
			/// The id column stays in the grid and gets a caption, but it is not shown.
			/// </summary>
			internal void HideIdColumn(GridColumnBuilder2<AdditionalFeeItem, int> column)
			{
				column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false);
			}

			/// <summary>
			/// A width of 90 and a caption are set, but the column is hidden all the same.
			/// </summary>
			internal void HideSelectionColumn(GridColumnBuilder2<AdditionalFeeItem, bool> column)
			{
				column.WithCaption(ResourceStrings.GetString2(396907)).WithWidth(90).WithVisible(false);
			}

			internal void SetCaption(GridColumnBuilder2<AdditionalFeeItem, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(16979)).WithWidth(90);
			}

			internal void SetCaptionAlignment(GridColumnBuilder2<AdditionalFeeItem, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(150837)).WithWidth(90);
			}

			/// <summary>
			/// Changes only the width and leaves the caption as it is.
			/// </summary>
			internal void SetColumnWidth(GridColumnBuilder2<AdditionalFeeItem, string> column)
			{
				column.WithWidth(80);
			}
		}
	}
}
