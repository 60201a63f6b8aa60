/*
 * Supplies the row selectors, column configurators and group tests for a grid of patient account
 * transactions, held as instance methods on a nested cache. ConfigureColumns adds nine text
 * columns in a fixed order. For each column it passes a configurator that is bound from Instance
 * on first use and kept in a handler field, so later calls reuse that delegate. The configurators
 * set captions from ResourceStrings, hide the Id column, or change alignment. The other methods
 * read Id, TransactionType, Amount or Balance from a transaction, or test whether a grouping by
 * transaction type has the enum's default key.
 */
using System.Linq;
using DevExpress.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace App.Billing
{
	internal partial class AccountManagementPatientForm : ScannerForm
	{
		private sealed partial class DelegateCache
		{
			/// <summary>
			/// Returns Id unchanged, the same value GetId returns.
			/// </summary>
			internal int GetTransactionId(AccountManagementPatientTransactionsDTO transaction)
			{
				return transaction.Id;
			}

			internal void ConfigureColumns(GridColumnBuilder5<AccountManagementPatientTransactionsDTO> builder)
			{
				// Columns appear in the order they are added. Each `??` assignment creates a
				// delegate only while its field is still null. Amount is added with no
				// configurator, so it keeps the builder's defaults. Balance is configured by
				// ApplyAmountColumn.
				builder
					.AddTextColumn(x => x.Id, SetInvoiceIdHandler ?? (SetInvoiceIdHandler = Instance.ApplyIdColumn), null, null, null, null, false, Priority2.None, null, false)
					.AddTextColumn(x => x.Code, SetPatientNameHandler ?? (SetPatientNameHandler = Instance.ApplyCodeColumn), null, null, null, null, false, Priority2.None, null, false)
					.AddTextColumn(x => x.LastName, SetReferenceHandler ?? (SetReferenceHandler = Instance.ApplyLastNameColumn), null, null, null, null, false, Priority2.None, null, false)
					.AddTextColumn(x => x.FirstName, SetDescriptionHandler ?? (SetDescriptionHandler = Instance.ApplyFirstNameColumn), null, null, null, null, false, Priority2.None, null, false)
					.AddTextColumn(x => x.BirthDate, SetTransactionDateHandler ?? (SetTransactionDateHandler = Instance.ApplyBirthDateColumn), null, null, null, null, false, Priority2.None, null, false)
					.AddTextColumn(x => x.TransactionType, SetTransactionTypeHandler ?? (SetTransactionTypeHandler = Instance.ApplyTransactionTypeColumn), null, null, null, null, false, Priority2.None, null, false)
					.AddTextColumn(x => x.Amount, null, null, null, null, null, false, Priority2.None, null, false)
					.AddTextColumn(x => x.Balance, SetAmountHandler ?? (SetAmountHandler = Instance.ApplyAmountColumn), null, null, null, null, false, Priority2.None, null, false)
					.AddTextColumn(x => x.Status, SetInvoiceStatusHandler ?? (SetInvoiceStatusHandler = Instance.ApplyInvoiceStatusColumn), null, null, null, null, false, Priority2.None, null, false);
			}

			internal void ApplyIdColumn(GridColumnBuilder2<AccountManagementPatientTransactionsDTO, int> column)
			{
				// The column keeps a caption but is made invisible and hidden from customization,
				// so it stays in the grid without being shown.
				column.WithCaption(ResourceStrings.GetString2(82514)).HideFromCustomization().WithVisible(false);
			}

			internal void ApplyCodeColumn(GridColumnBuilder2<AccountManagementPatientTransactionsDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(332661));
			}

			internal void ApplyLastNameColumn(GridColumnBuilder2<AccountManagementPatientTransactionsDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(151852));
			}

			internal void ApplyFirstNameColumn(GridColumnBuilder2<AccountManagementPatientTransactionsDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(151808));
			}

			/// <summary>
			/// The column type is DateTime?, so rows with no birth date are accepted.
			/// </summary>
			internal void ApplyBirthDateColumn(GridColumnBuilder2<AccountManagementPatientTransactionsDTO, System.DateTime?> column)
			{
				column.WithCaption(ResourceStrings.GetString2(106938));
			}

			internal void ApplyTransactionTypeColumn(GridColumnBuilder2<AccountManagementPatientTransactionsDTO, BillingTransactionType> column)
			{
				column.WithCaption(ResourceStrings.GetString2(332690));
			}

			internal void ApplyAmountColumn(GridColumnBuilder2<AccountManagementPatientTransactionsDTO, decimal> column)
			{
				// Sets no caption. It only aligns the header and cells to the far edge and centres
				// them vertically.
				column.WithHeaderAndCellAlignment(HorzAlignment.Far, VertAlignment.Center);
			}

			/// <summary>
			/// The status is nullable, so a row may have no status.
			/// </summary>
			internal void ApplyInvoiceStatusColumn(GridColumnBuilder2<AccountManagementPatientTransactionsDTO, BillingInvoiceStatus?> column)
			{
				column.WithCaption(ResourceStrings.GetString2(171959));
			}

			internal int GetId(AccountManagementPatientTransactionsDTO transaction)
			{
				return transaction.Id;
			}

			/// <summary>
			/// Reads the type that transactions are grouped by in the three group tests below.
			/// </summary>
			internal BillingTransactionType GetTransactionType2(AccountManagementPatientTransactionsDTO transaction)
			{
				return transaction.TransactionType;
			}

			internal bool IsUntypedGroupForCount(IGrouping<BillingTransactionType, AccountManagementPatientTransactionsDTO> group)
			{
				// True only for the group whose key is default(BillingTransactionType), the enum's
				// zero value. For example, transactions whose type is 0 form that group.
				return group.Key == default(BillingTransactionType);
			}

			/// <summary>
			/// Amount is decimal, so sums of it keep exact base-10 values.
			/// </summary>
			internal decimal GetAmount(AccountManagementPatientTransactionsDTO transaction)
			{
				return transaction.Amount;
			}

			internal bool IsUntypedGroupForAmount(IGrouping<BillingTransactionType, AccountManagementPatientTransactionsDTO> group)
			{
				// Same test as IsUntypedGroupForCount.
				return group.Key == default(BillingTransactionType);
			}

			internal decimal GetBalance(AccountManagementPatientTransactionsDTO transaction)
			{
				// Reads Balance, the decimal value the Balance column shows.
				return transaction.Balance;
			}

			internal bool IsUntypedGroupForBalance(IGrouping<BillingTransactionType, AccountManagementPatientTransactionsDTO> group)
			{
				// Same default-key test as the other two group methods.
				return group.Key == default(BillingTransactionType);
			}
		}
	}
}
