/*
 * Sets up the patient transactions grid on the account management form. The grid starts on an
 * empty list, takes its columns from a cached initializer, shows the group panel with auto filter
 * off, and reruns the form's Load handler whenever the grid reports a data change. Two toolbar
 * entries are added: an Edit button and a "Show ..." menu whose children open related screens or
 * run actions on the selected transactions. Rows are sorted by Id, highest first. The nested
 * DelegateCache holds the column initializer and static delegate fields typed for column setup,
 * row selectors and predicates over transactions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DevExpress.Data;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace App.Billing
{
	internal partial class AccountManagementPatientForm : ScannerForm
	{
		private void ConfigureTransactionGrid(IGridView<AccountManagementPatientTransactionsDTO> gridView)
		{
			// Each builder call returns the grid view, so the calls chain. The column initializer
			// is created only when the static field is still null and is then stored there, so
			// later calls reuse the same delegate. The data source starts as an empty list.
			IGridView<AccountManagementPatientTransactionsDTO> gridWithEdit = gridView.SetDataSourceWithType(GridDataSourceType.List, new List<AccountManagementPatientTransactionsDTO>()).ConfigureGrid(DelegateCache.GridColumnInitializer ?? (DelegateCache.GridColumnInitializer = new Action<GridColumnBuilder5<AccountManagementPatientTransactionsDTO>>(DelegateCache.Instance.ConfigureColumns))).SetShowGroupPanel(true).OnDataChanged(() => AccountManagementPatientForm_Load(this, EventArgs.Empty)).SetAutoFilter(false).AddBarItem(new LISBarItem
			{
				Name = "Edit",
				Caption = "Edit",
				Image = Resources.edit_oclimg16,
				ClickEvent = (sender, e) => OpenSelectedTransaction()
			});
			// The menu is added to gridWithEdit, so it lands on the view that already carries the
			// Edit button. Three children pass existing handlers straight to ClickEvent, so their
			// signatures must match it; the other four wrap parameterless methods in lambdas that
			// ignore sender and e.
			IGridView<AccountManagementPatientTransactionsDTO> gridWithMenu = gridWithEdit.AddBarItem(new LISBarItem
			{
				Name = "ShowEntityMenu",
				Caption = "Show ...",
				Children = new List<LISBarItem>
				{
					new LISBarItem
					{
						// Name and Caption differ on this item, so anything that matches items by
						// Name must use Provider, not Patient.
						Name = "Provider",
						Caption = "Patient",
						Image = Resources.Provider_img16,
						ClickEvent = billingTrailButton_Click
					},
					new LISBarItem
					{
						Name = "PaymentReceipts",
						Caption = "Payment Receipt",
						Image = Resources.Payments,
						ClickEvent = (sender, e) => ProcessOnlinePayments()
					},
					new LISBarItem
					{
						Name = "PatientBill",
						Caption = "Case",
						Image = Resources.Cases,
						ClickEvent = linkCasesButton_Click
					},
					new LISBarItem
					{
						Name = "PatientBillAttachment",
						Caption = "Case Attachment",
						Image = Resources.Attachment,
						ClickEvent = (sender, e) => SelectTransactionDocuments()
					},
					new LISBarItem
					{
						Name = "CancellationReason",
						Caption = "Cancellation Reason",
						Image = Resources.CancellationReason_img21,
						ClickEvent = (sender, e) => AddCommentToSelectedTransactions()
					},
					new LISBarItem
					{
						Name = "UpdateBillDates",
						Caption = "Update Transactions Dates",
						Image = Resources.Update_billing_info_by_date_16,
						ClickEvent = (sender, e) => ReBillSelectedTransactions()
					},
					new LISBarItem
					{
						Name = "PaymentTransactions",
						Caption = "Payment Transaction",
						Image = Resources.TransactionsImg,
						ClickEvent = ShowTransactionsBalance
					}
				}
			});
			// Builds the expression x => x.Id by hand from the get_Id accessor declared on LISDTO.
			// The DTO type must derive from LISDTO or Expression.Property throws. If the getter
			// were missing, GetMethod would return null and the call would fail as well.
			ParameterExpression parameterExpression = Expression.Parameter(typeof(AccountManagementPatientTransactionsDTO), "x");
			// Descending order puts the highest Id first, so rows with Ids 3, 7 and 5 show as 7,
			// 5, 3.
			gridWithMenu.SortBy<int>(Expression.Lambda<Func<AccountManagementPatientTransactionsDTO, int>>(Expression.Property(parameterExpression, typeof(LISDTO).GetMethod("get_Id", new Type[0])), new ParameterExpression[1]
			{
				parameterExpression
			}), ColumnSortOrder.Descending);
		}

		[Serializable]
		private sealed partial class DelegateCache
		{
			/// <summary>
			/// Single shared instance; the column initializer built in ConfigureTransactionGrid
			/// binds to ConfigureColumns on this object.
			/// </summary>
			public static readonly DelegateCache Instance = new DelegateCache();

			/// <summary>
			/// Column setup delegates, one per column and each typed by the value that column
			/// holds: int for the invoice id, string for text columns, and nullable DateTime and
			/// BillingInvoiceStatus where a row may have no value.
			/// </summary>
			public static Action<GridColumnBuilder2<AccountManagementPatientTransactionsDTO, int>> SetInvoiceIdHandler;

			public static Action<GridColumnBuilder2<AccountManagementPatientTransactionsDTO, string>> SetPatientNameHandler;

			public static Action<GridColumnBuilder2<AccountManagementPatientTransactionsDTO, string>> SetReferenceHandler;

			public static Action<GridColumnBuilder2<AccountManagementPatientTransactionsDTO, string>> SetDescriptionHandler;

			public static Action<GridColumnBuilder2<AccountManagementPatientTransactionsDTO, DateTime?>> SetTransactionDateHandler;

			public static Action<GridColumnBuilder2<AccountManagementPatientTransactionsDTO, BillingTransactionType>> SetTransactionTypeHandler;

			public static Action<GridColumnBuilder2<AccountManagementPatientTransactionsDTO, decimal>> SetAmountHandler;

			public static Action<GridColumnBuilder2<AccountManagementPatientTransactionsDTO, BillingInvoiceStatus?>> SetInvoiceStatusHandler;

			/// <summary>
			/// Assigned lazily in ConfigureTransactionGrid and stays null until that method first
			/// runs.
			/// </summary>
			public static Action<GridColumnBuilder5<AccountManagementPatientTransactionsDTO>> GridColumnInitializer;

			/// <summary>
			/// Selectors that map one transaction to its int Id, its BillingTransactionType or its
			/// decimal amount.
			/// </summary>
			public static Func<AccountManagementPatientTransactionsDTO, int> GetIdSelector;

			public static Func<AccountManagementPatientTransactionsDTO, BillingTransactionType> GetTransactionTypeSelector;

			/// <summary>
			/// Predicates that take a whole group of transactions sharing one
			/// BillingTransactionType and return a single bool for that group.
			/// </summary>
			public static Func<IGrouping<BillingTransactionType, AccountManagementPatientTransactionsDTO>, bool> IsTypeGroupAmountPositive;

			public static Func<AccountManagementPatientTransactionsDTO, decimal> GetAmountSelector1;

			public static Func<IGrouping<BillingTransactionType, AccountManagementPatientTransactionsDTO>, bool> IsTypeGroupBalanceDue;

			public static Func<AccountManagementPatientTransactionsDTO, decimal> GetAmountSelector2;

			public static Func<IGrouping<BillingTransactionType, AccountManagementPatientTransactionsDTO>, bool> IsTypeGroupPaid;

			/// <summary>
			/// Unlike the group predicates around it, this one tests a single transaction.
			/// </summary>
			public static Func<AccountManagementPatientTransactionsDTO, bool> IsTransactionVisible;

			public static Func<AccountManagementPatientTransactionsDTO, decimal> GetAmountSelector3;

			public static Func<IGrouping<BillingTransactionType, AccountManagementPatientTransactionsDTO>, bool> IsTypeGroupCredit;

			public static Func<AccountManagementPatientTransactionsDTO, bool> IsTransactionActive;

			public static Func<AccountManagementPatientTransactionsDTO, decimal> GetAmountSelector4;

			public static Func<IGrouping<BillingTransactionType, AccountManagementPatientTransactionsDTO>, bool> IsTypeGroupAdjustment;

			public static Func<AccountManagementPatientTransactionsDTO, decimal> GetAmountSelector5;

			public static Func<IGrouping<BillingTransactionType, AccountManagementPatientTransactionsDTO>, bool> IsTypeGroupRefund;

			public static Func<AccountManagementPatientTransactionsDTO, decimal> GetAmountSelector6;

			public static Func<IGrouping<BillingTransactionType, AccountManagementPatientTransactionsDTO>, bool> IsTypeGroupWriteOff;

			public static Func<AccountManagementPatientTransactionsDTO, decimal> GetAmountSelector7;

			public static Func<IGrouping<BillingTransactionType, AccountManagementPatientTransactionsDTO>, bool> IsTypeGroupOther;

			public static Func<AccountManagementPatientTransactionsDTO, decimal> GetAmountSelector8;

			public static Func<AccountManagementPatientTransactionsDTO, BillingTransactionType> GetTypeSelector2;

			/// <summary>
			/// These predicates test a bare BillingTransactionType value, with no transaction
			/// involved.
			/// </summary>
			public static Func<BillingTransactionType, bool> IsTypeIncluded;

			public static Func<BillingTransactionType, bool> IsTypeExcluded;

			public static Func<AccountManagementPatientTransactionsDTO, int> GetIdSelector2;

			public static Func<AccountManagementPatientTransactionsDTO, int> GetIdSelector3;

			/// <summary>
			/// Has the same signature as GetTransactionTypeSelector and GetTypeSelector2, so any of
			/// the three fits where a transaction-to-type function is expected.
			/// </summary>
			public static Func<AccountManagementPatientTransactionsDTO, BillingTransactionType> GetTypeSelector3;
		}
	}
}
