/*
 * Supplies the grid-column setup and filter-value helpers used by the billing transactions form.
 * Column methods set captions from resource strings, plus width, auto-size, visibility, sort and
 * filter options for columns over TransactionSearchDTO and BillTypeDTO. Filter helpers turn editor
 * state into query inputs: UTC dates, checked transaction types and selected ids. Delegates built
 * from methods on the shared Instance are created on first use, stored in cache fields and reused
 * on later calls.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DevExpress.XtraEditors;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using LIS.Utils.DateTimes;

namespace App.Billing
{
	internal partial class BillingTransactionsForm : GridForm
	{
		private sealed partial class DelegateCache
		{
			#region Methods

			/// <summary>
			/// A selector with no value maps to DateTimeSqlRange.MinValue, so an open lower bound
			/// still gives a usable date; otherwise the local value is shifted to UTC, e.g. 10:00
			/// at UTC+2 becomes 08:00.
			/// </summary>
			internal DateTime ToUniversalOrMin(DateTimeSelector selector)
			{
				if (!(selector.Value is { } value))
				{
					return DateTimeSqlRange.MinValue;
				}
				return value.ToUniversalTime();
			}

			internal IEnumerable<BillingTransactionType> GetCheckedTransactionTypes(CheckedComboBoxEdit edit)
			{
				// ConvertAll below means the checked values come back as a List, and each value is
				// converted to a transaction type.
				var checkedValues = edit.Properties.Items.GetCheckedValues();
				// The converter is built once and kept in ConvertToTransactionType; later calls
				// reuse the cached delegate instead of allocating a new one.
				var converter = ConvertToTransactionType;
				if (converter == null)
				{
					var newConverter = new System.Converter<object?, BillingTransactionType>(Instance.ToTransactionType);
					var createdConverter = newConverter;
					ConvertToTransactionType = newConverter;
					converter = createdConverter;
				}
				return checkedValues.ConvertAll(converter);
			}

			internal BillingTransactionType ToTransactionType(object? value)
			{
				// Unboxing cast: the item value must hold a boxed BillingTransactionType or its
				// underlying integer type, and a null value throws here.
				return (BillingTransactionType)value;
			}

			internal IEnumerable<int> GetCheckedIds2(LookupPanel panel)
			{
				// Returns the panel's view directly, so the caller sees the panel's current
				// selection rather than a snapshot.
				return panel.SelectedIdsView;
			}

			internal IEnumerable<int> GetSelectedIds2(LookupPanel panel)
			{
				return panel.SelectedIdsView;
			}

			internal void ConfigureSearchTextColumn(GridColumnBuilder2<TransactionSearchDTO, string> builder)
			{
				var column = builder.WithCaption(ResourceStrings.GetString2(332661))
					.WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.NotSet)
					.WithWidth(100);
			}

			internal void ConfigureBillingTypeColumn(GridColumnBuilder2<TransactionSearchDTO, BillingType> builder)
			{
				var column = builder.WithCaption(ResourceStrings.GetString2(151131))
					.WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.NotSet)
					.WithWidth(100);
			}

			internal void ConfigureDescriptionColumn(GridColumnBuilder2<TransactionSearchDTO, string> builder)
			{
				var column = builder.WithCaption(ResourceStrings.GetString2(168884))
					.WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells)
					.WithAllowSort(false)
					.WithAllowFilter(false)
					.WithAutoFilter(false);
			}

			/// <summary>
			/// Descending sort on this column puts the newest transactions first by default.
			/// </summary>
			internal void ConfigureDateColumn(GridColumnBuilder2<TransactionSearchDTO, DateTime> builder)
			{
				var column = builder.WithCaption(ResourceStrings.GetString2(392900))
					.WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.NotSet)
					.WithWidth(150)
					.WithDisplayFormat(ResourceStrings.GetString2(392919))
					.WithSortOrder(DevExpress.Data.ColumnSortOrder.Descending);
			}

			internal string FormatLocalDate(DateTime value)
			{
				// Converts to local time before formatting, so stored UTC values show in the
				// user's zone, using the same format resource as the date column's display format.
				var localValue = value.ToLocalTime();
				return localValue.ToString(ResourceStrings.GetString2(392919));
			}

			internal void ConfigureTransactionTypeColumn(GridColumnBuilder2<TransactionSearchDTO, BillingTransactionType> builder)
			{
				var column = builder.WithCaption(ResourceStrings.GetString2(173193))
					.WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.NotSet)
					.WithWidth(100);
			}

			internal void ConfigureAmountColumn(GridColumnBuilder2<TransactionSearchDTO, decimal> builder)
			{
				var column = builder.WithCaption(ResourceStrings.GetString2(170995))
					.WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells);
			}

			internal void ConfigurePaymentMethodColumn(GridColumnBuilder2<TransactionSearchDTO, PaymentMethod?> builder)
			{
				var column = builder.WithCaption(ResourceStrings.GetString2(171367))
					.WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells)
					.WithVisible(true);
			}

			internal void ConfigureNullableAmountColumn(GridColumnBuilder2<TransactionSearchDTO, decimal?> builder)
			{
				var column = builder.WithCaption(ResourceStrings.GetString2(334801))
					.WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells);
			}

			internal void ConfigureInvoiceStatusColumn(GridColumnBuilder2<TransactionSearchDTO, BillingInvoiceStatus?> builder)
			{
				var column = builder.WithCaption(ResourceStrings.GetString2(170005))
					.WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells);
			}

			/// <summary>
			/// This and the following columns start hidden and can still be shown by the user.
			/// </summary>
			internal void ConfigureHiddenTextColumn(GridColumnBuilder2<TransactionSearchDTO, string> builder)
			{
				var column = builder.WithCaption(ResourceStrings.GetString2(150970))
					.WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells)
					.WithVisible(false);
			}

			internal void ConfigureReferenceColumn(GridColumnBuilder2<TransactionSearchDTO, string> builder)
			{
				var column = builder.WithCaption(ResourceStrings.GetString2(151007))
					.WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells)
					.WithVisible(false);
			}

			internal void ConfigureNullableDateColumn(GridColumnBuilder2<TransactionSearchDTO, DateTime?> builder)
			{
				var column = builder.WithCaption(ResourceStrings.GetString2(400901))
					.WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells)
					.WithVisible(false);
			}

			internal void ConfigureFlagColumn(GridColumnBuilder2<TransactionSearchDTO, bool> builder)
			{
				var column = builder.WithCaption(ResourceStrings.GetString2(120370))
					.WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells)
					.WithVisible(false);
			}

			internal void ConfigureNoteColumn(GridColumnBuilder2<TransactionSearchDTO, string> builder)
			{
				var column = builder.WithCaption(ResourceStrings.GetString2(150837))
					.WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells)
					.WithVisible(false);
			}

			/// <summary>
			/// Hidden, with both auto-filter and filtering turned off, so this column cannot be
			/// used to narrow the grid.
			/// </summary>
			internal void ConfigureSendingStatusColumn(GridColumnBuilder2<TransactionSearchDTO, BillingSendingStatus?> builder)
			{
				var column = builder.WithCaption(ResourceStrings.GetString2(400936))
					.WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells)
					.WithVisible(false)
					.WithAutoFilter(false)
					.WithAllowFilter(false);
			}

			/// <summary>
			/// Null, empty and whitespace-only text all count as blank.
			/// </summary>
			internal bool IsNotBlank(string text)
			{
				return !string.IsNullOrWhiteSpace(text);
			}

			/// <summary>
			/// Expects a non-null string, since Trim on null throws; pairing with IsNotBlank first
			/// keeps nulls out.
			/// </summary>
			internal string TrimText2(string text)
			{
				return text.Trim();
			}

			internal Task<List<int>> LoadIdsAsync2(IEnumerable<string> codes)
			{
				// The loader runs on a thread-pool thread, so awaiting the task does not block the
				// UI thread while ids are fetched.
				var loadTask = Task.Run(new Func<List<int>>(new TransactionIdLoader
				{
					Codes = codes
				}.GetTransactionIds));
				return loadTask;
			}

			internal IEnumerable<int> ToIdEnumerable(List<int> ids)
			{
				// Hands back the same list instance typed as a sequence, with no copy.
				return ids;
			}

			internal int GetTransactionId(TransactionSearchDTO transaction)
			{
				return transaction.Id;
			}

			internal int GetSearchId(TransactionSearchDTO transaction)
			{
				return transaction.Id;
			}

			/// <summary>
			/// Both delegates passed to the query are created on first call and cached in
			/// BillTypeSortAction and BillTypeDescendingSortAction, and both are given descending
			/// order.
			/// </summary>
			internal void ApplyBillTypeSort(IDtoQuery2<BillTypeDTO> query)
			{
				var sortAction = BillTypeSortAction;
				if (sortAction == null)
				{
					sortAction = new System.Action<GridColumnConfigurator<BillTypeDTO>>(Instance.SortBillTypesByCode);
					BillTypeSortAction = sortAction;
				}
				var sortedQuery = query.SortBy(sortAction, DevExpress.Data.ColumnSortOrder.Descending).ThenSortBy(BillTypeDescendingSortAction ?? (BillTypeDescendingSortAction = new System.Action<GridColumnConfigurator<BillTypeDTO>>(Instance.BuildBillTypeFilter)),
					DevExpress.Data.ColumnSortOrder.Descending);
			}

			internal void SortBillTypesByCode(GridColumnConfigurator<BillTypeDTO> configurator)
			{
				// Adds three editable columns in order, Code, Name and ActiveDisplay, each call
				// returning the configurator used for the next.
				var withCode = configurator.AddEditableColumn<string>
				(
					parameter => parameter.Code
					, null, null, null, null, null, false, Priority2.None, null
					, default(DevExpress.Utils.FormatType?), default(DevExpress.XtraEditors.Mask.MaskType?), null, false
				);
				var withName = withCode.AddEditableColumn<string>
				(
					parameter => parameter.Name
					, null, null, null, null, null, false, Priority2.None, null
					, default(DevExpress.Utils.FormatType?), default(DevExpress.XtraEditors.Mask.MaskType?), null, false
				);
				// The cached caption delegate is passed only for the third column, ActiveDisplay,
				// so that column's caption comes from ConfigureBillTypeNameColumn while Code and
				// Name use the defaults.
				var nameAction = BillTypeNameAction;
				if (nameAction == null)
				{
					nameAction = new System.Action<GridColumnBuilder2<BillTypeDTO, string>>(Instance.ConfigureBillTypeNameColumn);
					BillTypeNameAction = nameAction;
				}
				var withActive = withName.AddEditableColumn<string>
				(
					parameter => parameter.ActiveDisplay
					, nameAction, null, null, null, null, false, Priority2.None, null
					, default(DevExpress.Utils.FormatType?), default(DevExpress.XtraEditors.Mask.MaskType?), null, false
				);
			}

			internal void ConfigureBillTypeNameColumn(GridColumnBuilder2<BillTypeDTO, string> builder)
			{
				// Sets only the caption; width, visibility and other options stay at the builder's
				// defaults.
				var column = builder.WithCaption(ResourceStrings.GetString2(13842));
			}
			#endregion
		}
	}
}
