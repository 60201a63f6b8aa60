/*
 * Configures the transaction search editor by binding form controls to properties of
 * vwTransactions, adding custom predicates and attaching callbacks. Each binding builds a
 * one-property lambda by hand from the property's getter method and passes it, the source control
 * and a delegate that reads that control to a fluent EntityEditor call. Each call returns the
 * editor for the next one, so the bindings are registered in the order written. The delegates that
 * read control values are created once and then reused from DelegateCache fields, or from OnApply
 * for the query-built callback.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace App.Billing {
	internal partial class BillingTransactionsForm : 
		GridForm
	{
		private sealed partial class ColumnBuilder
		{
			/// <summary>
			/// Takes the editor to configure and keeps no reference to it beyond the fluent chain,
			/// whose final result is discarded.
			/// </summary>
			internal void BuildFilters(EntityEditor<vwTransactions, TransactionSearchDTO> editor)
			{
				// The returned editor, not the original argument, carries every later binding.
				EntityEditor<vwTransactions, TransactionSearchDTO> statusEditor =
					editor.SetShowStatus(false);
				ParameterExpression parameterExpression =
					Expression.Parameter(typeof(vwTransactions), 
					ResourceStrings.GetString2(6503));
				// Equivalent to a lambda reading Code; Expression.Property accepts the getter
				// MethodInfo directly, and an empty Type array selects the parameterless accessor.
				Expression<Func<vwTransactions, string>> expression =
					Expression.Lambda<Func<vwTransactions, string>>(
					Expression.Property(
						parameterExpression,
						typeof(vwTransactions)
							.GetMethod(
								"get_Code",
								BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
								null,
								new Type[0],
								null)),
					new ParameterExpression[]
					{
						parameterExpression
					});
				// The Code value comes from the search text box through the trimmed-text reader;
				// the reader delegate is created only when its cache field is still null.
				EntityEditor<vwTransactions, TransactionSearchDTO> withCode =
					statusEditor.BindValue<string, DevExpress.XtraEditors.TextEdit>(
						expression, 
						Owner.searchTextBox, 
						BillingTransactionsForm.DelegateCache.GetTextEditText ?? (BillingTransactionsForm.DelegateCache.GetTextEditText = new Func<DevExpress.XtraEditors.TextEdit, string>(BillingTransactionsForm.DelegateCache.Instance.GetTrimmedText)));
				// A new parameter object is made for each lambda, so no lambda shares a parameter
				// with another.
				parameterExpression = 
					Expression.Parameter(typeof (vwTransactions),
				ResourceStrings.GetString2(6503));
				Expression<Func<vwTransactions, DateTime>> dateExpression =
					Expression.Lambda<Func<vwTransactions, DateTime>>(
						Expression.Property(
							parameterExpression,
							typeof(vwTransactions)
								.GetMethod(
									"get_Date",
									BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
									null,
									new Type[0],
									null)),
						new ParameterExpression[]
						{
							parameterExpression
						});
				// The range's start and end come from the bar manager's start and end selectors.
				DateTimeSelector fromSelector = Owner.barManager.StartEditor;
				DateTimeSelector toSelector = Owner.barManager.EndEditor;
				Func<DateTimeSelector, DateTime> dateValueSelector =
					BillingTransactionsForm.DelegateCache.SelectDateValue;
				// Same lazy caching as the other readers, written out as an explicit null check.
				if (dateValueSelector == null)
				{
					dateValueSelector = new Func<DateTimeSelector, DateTime>(BillingTransactionsForm.DelegateCache.Instance.ToUniversalOrMin);
					BillingTransactionsForm.DelegateCache.SelectDateValue = dateValueSelector;
				}
				// Binds Date as a range between the two selectors, both read through the same
				// converter, with two resource strings passed alongside.
				EntityEditor<vwTransactions, TransactionSearchDTO> withDate =
					withCode.BindRange<DateTime, DateTimeSelector>(
						dateExpression, 
						fromSelector, 
						toSelector, 
						dateValueSelector, 
						ResourceStrings.GetString2(
							16714), 
						ResourceStrings.GetString2(
							552));
				parameterExpression = 
					Expression.Parameter(typeof(vwTransactions),
				ResourceStrings.GetString2(6503));
				// Type is typed as BillingTransactionType, which must match the element type the
				// checked combo reader yields.
				Expression<Func<vwTransactions, BillingTransactionType>> billingTransactionType =
					Expression.Lambda<Func<vwTransactions, MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType>>(
						Expression.Property(
							parameterExpression,
							typeof(vwTransactions)
								.GetMethod(
									"get_Type",
									BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
									null,
									new Type[0],
									null)),
						new ParameterExpression[]
						{
							parameterExpression
						});
				// Unlike the Code binding, BindValues takes a set of values: every transaction
				// type checked in the status combo.
				EntityEditor<vwTransactions, TransactionSearchDTO> withType =
					withDate.BindValues<MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType, DevExpress.XtraEditors.CheckedComboBoxEdit>(
						billingTransactionType,
						Owner.statusCheckedComboBox, 
						BillingTransactionsForm.DelegateCache.GetCheckedTransactionTypes2 ?? (BillingTransactionsForm.DelegateCache.GetCheckedTransactionTypes2 = new Func<DevExpress.XtraEditors.CheckedComboBoxEdit, IEnumerable<BillingTransactionType>>(
						BillingTransactionsForm.DelegateCache.Instance.GetCheckedTransactionTypes)));
				parameterExpression = Expression.Parameter(typeof (vwTransactions),
				ResourceStrings.GetString2(
					6503));
				// BillTypeId is nullable, so the lambda goes on to read its Value to become an int
				// lambda, matching the int ids the lookup panel returns.
				Expression<Func<vwTransactions, int>> billTypeExpression =
					Expression.Lambda<Func<vwTransactions, int>>(
						Expression.Property(
							Expression.Property(
								parameterExpression,
								typeof (vwTransactions).GetMethod("get_BillTypeId", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[0], null)), typeof(int?).GetMethod("get_Value", new Type[0])),
						
						new ParameterExpression[]
						{
							parameterExpression
						});
				// Bill types come from the ids checked in the bill type loader.
				EntityEditor<vwTransactions, TransactionSearchDTO> withBillType =
					withType.BindValues<int, LookupPanel>(
						billTypeExpression, 
						Owner.billTypeLoader, 
						BillingTransactionsForm.DelegateCache.GetCheckedIds ?? (BillingTransactionsForm.DelegateCache.GetCheckedIds = new Func<LookupPanel, IEnumerable<int>>(
							BillingTransactionsForm.DelegateCache.Instance.GetCheckedIds2)));
				parameterExpression = 
					Expression.Parameter(typeof (vwTransactions),
				ResourceStrings.GetString2(
					6503));
				// PayerId, unwrapped from its nullable, is matched against the ids selected,
				// rather than checked, in invoiceNumberFilter. Seven owner predicates follow, then
				// a handler that runs when the editor closes and BuildColumns, which runs once the
				// query is built and is cached in OnApply.
				EntityEditor<vwTransactions, TransactionSearchDTO> withFilters =
					withBillType.BindValues<int, LookupPanel>(
						Expression.Lambda<Func<vwTransactions, int>>(
							Expression.Property(
								Expression.Property(
									parameterExpression,
									typeof (vwTransactions).GetMethod("get_PayerId", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[0], null)), typeof(int?).GetMethod("get_Value", new Type[0])),
							new ParameterExpression[]
							{
								parameterExpression
							}), 
						Owner.invoiceNumberFilter, 
						BillingTransactionsForm.DelegateCache.GetSelectedIds ?? (BillingTransactionsForm.DelegateCache.GetSelectedIds = new Func<LookupPanel, IEnumerable<int>>(
							BillingTransactionsForm.DelegateCache.Instance.GetSelectedIds2)))
					.AddPredicate(Owner.BuildDelinquentFilter)
					.AddPredicate(Owner.BuildClientFilter)
					.AddPredicate(Owner.BuildPatientFilter)
					.AddPredicate(Owner.BuildRemarkCodeFilter)
					.AddPredicate(Owner.BuildAdjustmentCodeFilter)
					.AddPredicate(Owner.BuildPaymentFilter)
					.AddPredicate(Owner.BuildAgingFilter)
					.OnClosed(Owner.RefreshSendingStatusFilter)
					.OnQueryBuilt(this.OnApply ?? (this.OnApply = new Action<EntityGrid<vwTransactions, TransactionSearchDTO>>(BuildColumns)));
			}
		}
	}
}
