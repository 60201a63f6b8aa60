/*
 * Supplies the methods behind the transaction filter form's delegates: it turns checked combo
 * values into transaction types, reads ids from lookup panels, sets caption, width, visibility and
 * sort or filter options for each transaction search grid column, and lays out the bill type
 * lookup. Voiding selected transactions runs through SelectBillingType, ToBillingGroup, the
 * Is…Group predicates and the Select…Ids readers, which split the selection into patient,
 * insurance and client id sets. Delegates over these methods are built on first use and stored in
 * fields, so later calls reuse the same instance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;

namespace App.Billing
{
	internal partial class TransactionFilters : GridForm
	{
		private sealed partial class DelegateCache
		{
			/// <summary>
			/// Converts every checked item of the combo into a BillingTransactionType; with nothing
			/// checked the result is empty.
			/// </summary>
			internal IEnumerable<BillingTransactionType> GetTransactionTypes(CheckedComboBoxEdit edit)
			{
				// The converter delegate is created only when its field is still null and is then
				// kept in that field for later calls.
				return edit.Properties.Items.GetCheckedValues().ConvertAll(ObjectToTransactionType ?? (ObjectToTransactionType = new Converter<object, BillingTransactionType>(Instance.ToTransactionType)));
			}

			/// <summary>
			/// Unboxes the item value, so a null value throws NullReferenceException and a value of
			/// any other type throws InvalidCastException.
			/// </summary>
			internal BillingTransactionType ToTransactionType(object value)
			{
				return (BillingTransactionType)value;
			}

			/// <summary>
			/// Both id readers return the panel's SelectedIdsView, so selected and checked ids come
			/// from the same source.
			/// </summary>
			internal IEnumerable<int> GetSelectedIds(LookupPanel panel)
			{
				return panel.SelectedIdsView;
			}

			internal IEnumerable<int> GetCheckedIds(LookupPanel panel)
			{
				return panel.SelectedIdsView;
			}

			/// <summary>
			/// Columns with NotSet auto-size keep the fixed width given here; columns using
			/// DisplayedCells size to the visible cell contents instead.
			/// </summary>
			internal void ConfigureTransactionIdColumn(GridColumnBuilder2<TransactionSearchDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(332661))
					.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet)
					.WithWidth(100);
			}

			internal void ConfigureBillingTypeColumn(GridColumnBuilder2<TransactionSearchDTO, BillingType> column)
			{
				column.WithCaption(ResourceStrings.GetString2(151131))
					.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet)
					.WithWidth(100);
			}

			/// <summary>
			/// Sorting and filtering are turned off for the description column, so the grid offers
			/// neither on it.
			/// </summary>
			internal void ConfigureDescriptionColumn(GridColumnBuilder2<TransactionSearchDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(168884))
					.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells)
					.WithAllowSort(false)
					.WithAllowFilter(false)
					.WithAutoFilter(false);
			}

			/// <summary>
			/// Sorting descending puts the latest creation dates first; the display format string
			/// is the same one FormatLocalTime uses, so grid cells and formatted text look alike.
			/// </summary>
			internal void ConfigureCreatedDateColumn(GridColumnBuilder2<TransactionSearchDTO, DateTime> column)
			{
				column.WithCaption(ResourceStrings.GetString2(392900))
					.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet)
					.WithWidth(150)
					.WithDisplayFormat(ResourceStrings.GetString2(392919))
					.WithSortOrder(ColumnSortOrder.Descending);
			}

			/// <summary>
			/// Converts the value to local time before formatting it: a value with Kind Utc or
			/// Unspecified is shifted from UTC, so 10:00 UTC in a UTC+2 zone becomes 12:00, while a
			/// value already marked Local is left unchanged.
			/// </summary>
			internal string FormatLocalTime(DateTime value)
			{
				var ret = value.ToLocalTime();
				return ret.ToString(ResourceStrings.GetString2(392919));
			}

			internal void ConfigureTransactionTypeColumn(GridColumnBuilder2<TransactionSearchDTO, BillingTransactionType> column)
			{
				column.WithCaption(ResourceStrings.GetString2(173193))
					.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet)
					.WithWidth(100);
			}

			internal void ConfigureAmountColumn(GridColumnBuilder2<TransactionSearchDTO, decimal> column)
			{
				column.WithCaption(ResourceStrings.GetString2(170995))
					.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
			}

			/// <summary>
			/// Payment method is the only nullable column here that is explicitly made visible;
			/// reference, customer, due date, paid flag, currency and sending status start hidden.
			/// </summary>
			internal void ConfigurePaymentMethodColumn(GridColumnBuilder2<TransactionSearchDTO, PaymentMethod?> column)
			{
				column.WithCaption(ResourceStrings.GetString2(171367))
					.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells)
					.WithVisible(true);
			}

			internal void ConfigureBalanceColumn(GridColumnBuilder2<TransactionSearchDTO, decimal?> column)
			{
				column.WithCaption(ResourceStrings.GetString2(334801))
					.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
			}

			internal void ConfigureInvoiceStatusColumn(GridColumnBuilder2<TransactionSearchDTO, BillingInvoiceStatus?> column)
			{
				column.WithCaption(ResourceStrings.GetString2(170005))
					.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
			}

			internal void ConfigureReferenceColumn(GridColumnBuilder2<TransactionSearchDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(150970))
					.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells)
					.WithVisible(false);
			}

			internal void ConfigureCustomerColumn(GridColumnBuilder2<TransactionSearchDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(151007))
					.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells)
					.WithVisible(false);
			}

			internal void ConfigureDueDateColumn(GridColumnBuilder2<TransactionSearchDTO, DateTime?> column)
			{
				column.WithCaption(ResourceStrings.GetString2(400901))
					.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells)
					.WithVisible(false);
			}

			internal void ConfigureIsPaidColumn(GridColumnBuilder2<TransactionSearchDTO, bool> column)
			{
				column.WithCaption(ResourceStrings.GetString2(120370))
					.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells)
					.WithVisible(false);
			}

			internal void ConfigureCurrencyColumn(GridColumnBuilder2<TransactionSearchDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(150837))
					.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells)
					.WithVisible(false);
			}

			/// <summary>
			/// Besides starting hidden, the sending status column has auto filter and filtering
			/// turned off.
			/// </summary>
			internal void ConfigureSendingStatusColumn(GridColumnBuilder2<TransactionSearchDTO, BillingSendingStatus?> column)
			{
				column.WithCaption(ResourceStrings.GetString2(400936))
					.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells)
					.WithVisible(false)
					.WithAutoFilter(false)
					.WithAllowFilter(false);
			}

			internal int GetTransactionId(TransactionSearchDTO transaction)
			{
				return transaction.Id;
			}

			// The void groups the selected transactions by bill-to; each group carries the ids of its
			// invoices (a transaction's Id, as GetTransactionId reads it) and is voided by its own service.
			internal BillingType SelectBillingType(TransactionSearchDTO transaction) => transaction.BillTo;

			/// <summary>
			/// Packs one bill-to group into its key and the transaction ids of its members.
			/// Enumerable.Select is deferred, so the ids are read from the group each time Ids is
			/// enumerated. For example, transactions 5 and 9 billed to Client give a group keyed
			/// Client with ids 5 and 9.
			/// </summary>
			internal BillingGroup<BillingType, IEnumerable<int>> ToBillingGroup(System.Linq.IGrouping<BillingType, TransactionSearchDTO> group)
			{
				return new BillingGroup<BillingType, IEnumerable<int>>(group.Key, System.Linq.Enumerable.Select(group, GetTransactionId));
			}

			/// <summary>
			/// These three predicates match a group only by its exact BillTo value, so a group with
			/// any other BillingType satisfies none of them.
			/// </summary>
			internal bool IsPatientGroup(BillingGroup<BillingType, IEnumerable<int>> group) => group.BillTo == BillingType.Patient;

			internal bool IsInsuranceGroup(BillingGroup<BillingType, IEnumerable<int>> group) => group.BillTo == BillingType.Insurance;

			internal bool IsClientGroup(BillingGroup<BillingType, IEnumerable<int>> group) => group.BillTo == BillingType.Client;

			/// <summary>
			/// The three id readers return the group's Ids unchanged; they differ only in the
			/// delegate name each service path uses.
			/// </summary>
			internal IEnumerable<int> SelectPatientIds(BillingGroup<BillingType, IEnumerable<int>> group) => group.Ids;

			internal IEnumerable<int> SelectInsuranceIds(BillingGroup<BillingType, IEnumerable<int>> group) => group.Ids;

			internal IEnumerable<int> SelectClientIds(BillingGroup<BillingType, IEnumerable<int>> group) => group.Ids;

			/// <summary>
			/// Reads the Id of a document or case, so a list of these objects can be mapped to
			/// plain ids.
			/// </summary>
			internal int SelectDocumentId(TransactionDocumentDTO document) => document.Id;

			internal int SelectCaseId(TransactionCaseDTO transactionCase) => transactionCase.Id;

			/// <summary>
			/// Sets two sorts on the bill type query, each descending: the first through SortBy,
			/// the second through ThenSortBy on the query SortBy returns, so the second is added
			/// after the first.
			/// </summary>
			internal void ApplyBillTypeSort(IDtoQuery2<BillTypeDTO> query)
			{
				var sorted = query.SortBy(BillTypeCodeSortAction ?? (BillTypeCodeSortAction = new Action<GridColumnConfigurator<BillTypeDTO>>(Instance.SortBillTypesByCode)), ColumnSortOrder.Descending);
				sorted.ThenSortBy(BillTypeNameSortAction ?? (BillTypeNameSortAction = new Action<GridColumnConfigurator<BillTypeDTO>>(Instance.SortBillTypesByName)), ColumnSortOrder.Descending);
			}

			/// <summary>
			/// Adds Code, Name and ActiveDisplay as editable columns in that order; only
			/// ActiveDisplay gets a configure delegate, and it is cached the same way as the
			/// others.
			/// </summary>
			internal void SortBillTypesByCode(GridColumnConfigurator<BillTypeDTO> configurator)
			{
				configurator
					.AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
					.AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
					.AddEditableColumn<string>(x => x.ActiveDisplay, BillTypeDisplayAction ?? (BillTypeDisplayAction = new Action<GridColumnBuilder2<BillTypeDTO, string>>(Instance.ConfigureBillTypeDisplayColumn)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
			}

			internal void ConfigureBillTypeDisplayColumn(GridColumnBuilder2<BillTypeDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(13842));
			}

			/// <summary>
			/// Adds the same three columns as SortBillTypesByCode; it differs only in the cached
			/// delegate used to configure the ActiveDisplay column.
			/// </summary>
			internal void SortBillTypesByName(GridColumnConfigurator<BillTypeDTO> configurator)
			{
				configurator
					.AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
					.AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
					.AddEditableColumn<string>(x => x.ActiveDisplay, BillTypeNameColumnAction ?? (BillTypeNameColumnAction = new Action<GridColumnBuilder2<BillTypeDTO, string>>(Instance.ConfigureBillTypeNameColumn)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
			}

			/// <summary>
			/// Sets the same caption resource as ConfigureBillTypeDisplayColumn, so both layouts
			/// label ActiveDisplay the same way.
			/// </summary>
			internal void ConfigureBillTypeNameColumn(GridColumnBuilder2<BillTypeDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(13842));
			}
		}
	}
}
