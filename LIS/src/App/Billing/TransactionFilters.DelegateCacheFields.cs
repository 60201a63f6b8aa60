/*
 * Loads the saved transaction search rows for the TransactionFilters grid form, and holds a nested
 * class of static delegate slots plus a singleton with three small helper methods.
 * LoadTransactionSearches asks the injected provider for a TransactionService, copies every
 * transaction search into a list, and disposes the service before returning. The delegate fields
 * start as null. Their types cover filtering vwTransactions queries, reading editors, configuring
 * grid columns for several row types, and selecting ids, flags, amounts and groups from
 * TransactionSearchDTO. Three of them share signatures with the instance methods reached through
 * DelegateCache.Instance: pass a query through, trim editor text, and turn a date selector into a
 * UTC value.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using LIS.Utils.DateTimes;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing {
	internal partial class TransactionFilters: GridForm {

		#region Private

		/// <summary>
		/// Readonly, so it can only be set in a constructor or initializer; LoadTransactionSearches
		/// dereferences it without a null check, so it must be set before that call.
		/// </summary>
		private readonly IProviderService providerService;

		/// <summary>
		/// Returns a fully materialized list, so callers can enumerate it after the service below
		/// is disposed; when the query yields no rows the result is an empty list, not null.
		/// </summary>
		private List<TransactionSearchDTO> LoadTransactionSearches() {
			// The using block disposes the created service when the method leaves, whether the
			// return runs normally or an exception is thrown.
			using (var transactionService = providerService.Create<TransactionService>()) {
				// ToList must stay inside the using block: if the sequence is deferred,
				// enumerating it after disposal would run against a service that is already
				// disposed.
				return transactionService.GetAllTransactionSearch().ToList();
			}
		}
		#endregion

		[Serializable]
		private sealed partial class DelegateCache {
			/// <summary>
			/// Every delegate field here is static and starts null until assigned, and the
			/// Serializable mark does not carry them, since static fields are not part of
			/// serialized instance state. This slot takes and returns a vwTransactions query, the
			/// same shape as PassThroughQuery below.
			/// </summary>
			public static Func<IQueryable<vwTransactions>, IQueryable<vwTransactions>> TransactionQueryFilter;
			/// <summary>
			/// Same shape as GetTrimmedText: an editor in, its text out.
			/// </summary>
			public static Func<TextEdit, string> TextEditToString;
			/// <summary>
			/// Same shape as ToUniversalDate, which maps a selector with no value to
			/// DateTimeSqlRange.MinValue instead of failing.
			/// </summary>
			public static Func<DateTimeSelector, DateTime> DateValueSelector;
			/// <summary>
			/// Converter&lt;TInput, TOutput&gt; is the delegate type that List&lt;T&gt;.ConvertAll
			/// and Array.ConvertAll accept; this one maps a boxed item to a transaction type.
			/// </summary>
			public static Converter<object, BillingTransactionType> ObjectToTransactionType;
			public static Func<CheckedComboBoxEdit, IEnumerable<BillingTransactionType>> CheckedComboTransactionTypes;
			/// <summary>
			/// This slot and the next have the same signature, a LookupPanel in and ids out, but
			/// they are separate fields, so assigning one leaves the other null.
			/// </summary>
			public static Func<LookupPanel, IEnumerable<int>> SelectedIdsFromEditor;
			public static Func<LookupPanel, IEnumerable<int>> SelectedIdsFromCombo;
			/// <summary>
			/// The SetSearch slots each configure one TransactionSearchDTO grid column, typed by
			/// that column's value type, from plain strings to nullable enums, decimals and dates.
			/// </summary>
			public static Action<GridColumnBuilder2<TransactionSearchDTO, string>> SetSearchString;
			public static Action<GridColumnBuilder2<TransactionSearchDTO, BillingType>> SetSearchBillingType;
			public static Action<GridColumnBuilder2<TransactionSearchDTO, string>> SetSearchStringAlt;
			public static Action<GridColumnBuilder2<TransactionSearchDTO, DateTime>> SetSearchDate;
			public static Func<DateTime, string> DateToText;
			public static Action<GridColumnBuilder2<TransactionSearchDTO, BillingTransactionType>> SetSearchTransactionType;
			public static Action<GridColumnBuilder2<TransactionSearchDTO, decimal>> SetSearchDecimal;
			public static Action<GridColumnBuilder2<TransactionSearchDTO, PaymentMethod?>> SetSearchPaymentMethod;
			public static Action<GridColumnBuilder2<TransactionSearchDTO, decimal?>> SetSearchNullableDecimal;
			public static Action<GridColumnBuilder2<TransactionSearchDTO, BillingInvoiceStatus?>> SetSearchInvoiceStatus;
			public static Action<GridColumnBuilder2<TransactionSearchDTO, string>> SetSearchText;
			public static Action<GridColumnBuilder2<TransactionSearchDTO, string>> SetSearchTextAlt;
			public static Action<GridColumnBuilder2<TransactionSearchDTO, DateTime?>> SetSearchNullableDate;
			public static Action<GridColumnBuilder2<TransactionSearchDTO, bool>> SetSearchFlag;
			public static Action<GridColumnBuilder2<TransactionSearchDTO, string>> SetSearchNote;
			public static Action<GridColumnBuilder2<TransactionSearchDTO, BillingSendingStatus?>> SetSearchSendingStatus;
			public static Func<TransactionSearchDTO, int> SearchIntSelector;
			/// <summary>
			/// The BillType, Payer, ClientSummary and patient groups follow one pattern per row
			/// type: column builders, column configurators, a query step and a grid-level
			/// configurator.
			/// </summary>
			public static Action<GridColumnBuilder2<BillTypeDTO, string>> BillTypeDisplayAction;
			public static Action<GridColumnConfigurator<BillTypeDTO>> BillTypeCodeSortAction;
			public static Action<GridColumnBuilder2<BillTypeDTO, string>> BillTypeNameColumnAction;
			public static Action<GridColumnConfigurator<BillTypeDTO>> BillTypeNameSortAction;
			public static Action<IDtoQuery2<BillTypeDTO>> SetBillTypeSecondary;
			public static Action<GridConfigurator<BillTypeDTO>> SetBillTypeTertiary;
			public static Action<GridColumnBuilder2<PayerDTO, string>> PayerDisplayValueAction;
			public static Action<GridColumnConfigurator<PayerDTO>> PayerSortAction;
			public static Action<GridColumnBuilder2<PayerDTO, string>> PayerDisplayOrderAction;
			public static Action<GridColumnConfigurator<PayerDTO>> PayerFilterAction;
			public static Action<IDtoQuery2<PayerDTO>> SetPayerSecondary;
			public static Action<GridConfigurator<PayerDTO>> SetPayerTertiary;
			public static Action<GridColumnBuilder2<ClientSummary, string>> ItemDisplayValueAction;
			public static Action<GridColumnConfigurator<ClientSummary>> ItemSortAction;
			public static Action<GridColumnBuilder2<ClientSummary, string>> ItemDisplayOrderAction;
			public static Action<GridColumnConfigurator<ClientSummary>> ItemFilterAction;
			public static Action<IDtoQuery2<ClientSummary>> SetTransactionCaseSecondary;
			public static Action<GridConfigurator<ClientSummary>> SetTransactionCaseTertiary;
			public static Action<GridColumnBuilder2<PatientModel2, string>> CodeSetter;
			public static Action<GridColumnBuilder2<PatientModel2, string>> LastNameSetter;
			public static Action<GridColumnBuilder2<PatientModel2, string>> FirstNameSetter;
			public static Action<GridColumnBuilder2<PatientModel2, DateTime?>> DateOfBirthSetter;
			public static Action<GridColumnBuilder2<PatientModel2, string>> SetDocumentTitle;
			public static Action<GridColumnConfigurator<PatientModel2>> CodeSortHandler;
			public static Action<GridColumnBuilder2<PatientModel2, string>> CodeSorter;
			public static Action<GridColumnBuilder2<PatientModel2, string>> LastNameSorter;
			public static Action<GridColumnBuilder2<PatientModel2, string>> FirstNameSorter;
			public static Action<GridColumnBuilder2<PatientModel2, DateTime?>> DateOfBirthSorter;
			public static Action<GridColumnBuilder2<PatientModel2, string>> SetDocumentLabel;
			public static Action<GridColumnConfigurator<PatientModel2>> ColumnSortHandler;
			/// <summary>
			/// Unlike the IDtoQuery2 slots above, this one and SetPatientEntity take both a
			/// PatientDTO and a PatientModel2 type argument.
			/// </summary>
			public static Action<IDtoQuery<PatientDTO, PatientModel2>> SetPatientDocument;
			public static Action<GridColumnBuilder2<PatientModel2, string>> SetPatientText;
			public static Action<GridColumnBuilder2<PatientModel2, string>> SetPatientName;
			public static Action<GridBinder<PatientDTO, PatientModel2>> SetPatientEntity;
			/// <summary>
			/// From here most slots read a single value from a TransactionSearchDTO: a bool flag,
			/// an int id, an amount, or the billing or transaction type.
			/// </summary>
			public static Func<TransactionSearchDTO, bool> TransactionIsActive;
			public static Func<TransactionSearchDTO, int> TransactionIdSelector;
			public static Func<TransactionSearchDTO, BillingTransactionType> TransactionTypeSelector;
			/// <summary>
			/// The TypeGroup slots test a group of searches keyed by BillingTransactionType, the
			/// kind of IGrouping that GroupBy or ToLookup produces.
			/// </summary>
			public static Func<IGrouping<BillingTransactionType, TransactionSearchDTO>, bool> TypeGroupHasItems;
			public static Func<TransactionSearchDTO, decimal> TransactionAmountSelector;
			public static Func<IGrouping<BillingTransactionType, TransactionSearchDTO>, bool> TypeGroupFilterB;
			public static Func<TransactionSearchDTO, decimal?> TransactionNullableAmount;
			public static Func<IGrouping<BillingTransactionType, TransactionSearchDTO>, bool> TypeGroupFilterC;
			public static Func<TransactionSearchDTO, bool> TransactionFlagA;
			public static Func<TransactionSearchDTO, decimal> TransactionAmountB;
			public static Func<IGrouping<BillingTransactionType, TransactionSearchDTO>, bool> TypeGroupFilterD;
			public static Func<TransactionSearchDTO, bool> TransactionFlagB;
			public static Func<TransactionSearchDTO, decimal> TransactionAmountC;
			public static Func<IGrouping<BillingTransactionType, TransactionSearchDTO>, bool> TypeGroupFilterE;
			public static Func<TransactionSearchDTO, decimal> TransactionAmountD;
			public static Func<IGrouping<BillingTransactionType, TransactionSearchDTO>, bool> TypeGroupFilterF;
			public static Func<TransactionSearchDTO, decimal> TransactionAmountE;
			public static Func<IGrouping<BillingTransactionType, TransactionSearchDTO>, bool> TypeGroupFilterG;
			public static Func<TransactionSearchDTO, decimal> TransactionAmountF;
			public static Func<IGrouping<BillingTransactionType, TransactionSearchDTO>, bool> TypeGroupFilterH;
			public static Func<TransactionSearchDTO, decimal> TransactionAmountG;
			public static Func<TransactionSearchDTO, bool> TransactionFlagC;
			public static Func<TransactionSearchDTO, bool> TransactionFlagD;
			public static Func<TransactionSearchDTO, int> TransactionIdB;
			public static Func<TransactionSearchDTO, bool> TransactionFlagE;
			public static Func<TransactionSearchDTO, bool> TransactionFlagF;
			public static Func<TransactionSearchDTO, int> TransactionIdC;
			public static Func<TransactionSearchDTO, bool> TransactionFlagG;
			public static Func<TransactionSearchDTO, int> TransactionIdD;
			public static Func<TransactionSearchDTO, bool> TransactionFlagH;
			public static Func<TransactionSearchDTO, int> TransactionIdE;
			public static Func<TransactionSearchDTO, bool> TransactionFlagI;
			public static Func<TransactionSearchDTO, bool> TransactionFlagJ;
			public static Func<TransactionSearchDTO, bool> TransactionFlagK;
			public static Func<TransactionSearchDTO, BillingType> TransactionBillingTypeSelector;
			public static Func<TransactionSearchDTO, int> TransactionIdF;
			/// <summary>
			/// Maps a group of searches keyed by BillingType to a BillingGroup&lt;BillingType,
			/// IEnumerable&lt;int&gt;&gt;; the HasIds and IdSelector pairs that follow test and
			/// read that same type.
			/// </summary>
			public static Func<IGrouping<BillingType, TransactionSearchDTO>, BillingGroup<BillingType, IEnumerable<int>>> BillingTypeGroupIds;
			public static Func<BillingGroup<BillingType, IEnumerable<int>>, bool> BillingTypeGroupHasIds;
			public static Func<BillingGroup<BillingType, IEnumerable<int>>, IEnumerable<int>> BillingTypeGroupIdSelector;
			public static Func<BillingGroup<BillingType, IEnumerable<int>>, bool> BillingTypeGroupHasIdsB;
			public static Func<BillingGroup<BillingType, IEnumerable<int>>, IEnumerable<int>> BillingTypeGroupIdSelectorB;
			public static Func<BillingGroup<BillingType, IEnumerable<int>>, bool> BillingTypeGroupHasIdsC;
			public static Func<BillingGroup<BillingType, IEnumerable<int>>, IEnumerable<int>> BillingTypeGroupIdSelectorC;
			public static Func<TransactionSearchDTO, int> TransactionIdG;
			/// <summary>
			/// This selector and CaseIdSelector read an int from a document or case DTO rather than
			/// from a search row.
			/// </summary>
			public static Func<TransactionDocumentDTO, int> DocumentIdSelector;
			public static Func<TransactionSearchDTO, int> TransactionIdH;
			public static Func<TransactionCaseDTO, int> CaseIdSelector;
			public static Func<TransactionSearchDTO, int> TransactionIdI;
			public static Func<TransactionSearchDTO, int> TransactionIdJ;
			public static Func<TransactionSearchDTO, bool> TransactionFlagL;
			public static Func<TransactionSearchDTO, bool> TransactionFlagM;
			public static Func<TransactionSearchDTO, int> TransactionIdK;
			public static Func<TransactionSearchDTO, BillingType> TransactionBillingTypeSelectorB;
			public static Func<TransactionSearchDTO, bool> TransactionFlagN;
			public static Func<TransactionSearchDTO, int> TransactionIdL;
			public static Func<TransactionSearchDTO, int> TransactionIdM;
			public static Func<TransactionSearchDTO, int> TransactionIdN;
			public static Func<TransactionSearchDTO, bool> TransactionFlagO;
			public static Func<TransactionSearchDTO, int> TransactionIdO;
			public static Func<TransactionSearchDTO, int> TransactionIdP;
			public static Func<TransactionSearchDTO, bool> TransactionFlagP;
			public static Func<TransactionSearchDTO, int> TransactionIdQ;
			public static Func<TransactionSearchDTO, int> TransactionIdR;
			public static Func<TransactionSearchDTO, bool> TransactionFlagQ;
			public static Func<TransactionSearchDTO, bool> TransactionFlagR;
			public static Func<TransactionSearchDTO, bool> TransactionFlagS;
			public static Func<TransactionSearchDTO, bool> TransactionFlagT;
			public static Func<TransactionSearchDTO, bool> TransactionFlagU;
			public static Func<TransactionSearchDTO, bool> TransactionFlagV;
			public static Func<TransactionSearchDTO, bool> TransactionFlagW;
			public static Func<TransactionSearchDTO, bool> TransactionFlagX;
			public static Func<TransactionSearchDTO, bool> TransactionFlagY;
			public static Func<TransactionSearchDTO, bool> TransactionFlagZ;
			public static Func<TransactionSearchDTO, bool> TransactionFlagAA;
			/// <summary>
			/// This pair takes an untyped object: one tests it and the other turns it into a
			/// TransactionSearchDTO, signatures that fit a test-then-convert step.
			/// </summary>
			public static Func<object, bool> ObjectIsTransaction;
			public static Func<object, TransactionSearchDTO> ObjectToTransaction;
			public static Func<TransactionSearchDTO, bool> TransactionFlagAB;
			public static Func<TransactionSearchDTO, int> TransactionIdS;
			public static Func<TransactionSearchDTO, bool> TransactionFlagAC;
			public static Func<TransactionSearchDTO, int> TransactionIdT;
			public static Func<TransactionSearchDTO, bool> TransactionFlagAD;
			public static Func<TransactionSearchDTO, int> TransactionIdU;

			/// <summary>
			/// Created once when the class is initialized and never replaced, since the field is
			/// readonly; the three helpers below are instance members, so they are reached through
			/// it.
			/// </summary>
			public static readonly DelegateCache Instance = new DelegateCache();

			/// <summary>
			/// Returns the same query object with no filter added, so composing it into a chain
			/// leaves the query unchanged.
			/// </summary>
			internal IQueryable<vwTransactions> PassThroughQuery(IQueryable<vwTransactions> query) {
				return query;
			}

			/// <summary>
			/// Trim removes leading and trailing white space, so "  abc " gives "abc" and an
			/// all-blank box gives an empty string; the editor itself is used without a null check,
			/// so it must not be null.
			/// </summary>
			internal string GetTrimmedText(TextEdit edit) {
				return edit.Text.Trim();
			}

			/// <summary>
			/// Produces a value for every selector: an empty selection becomes the range minimum
			/// rather than null, and a set value is converted to UTC.
			/// </summary>
			internal DateTime ToUniversalDate(DateTimeSelector selector) {
				if (!selector.Value.HasValue) {
					// Returned as is, without ToUniversalTime, so the minimum stays exactly as the
					// range defines it.
					return DateTimeSqlRange.MinValue;
				}
				// ToUniversalTime depends on the value's Kind: Local and Unspecified values are
				// shifted by the machine's offset, while a Utc value comes back unchanged; for
				// example, 10:00 Local on a machine at UTC+2 becomes 08:00 UTC.
				return selector.Value.Value.ToUniversalTime();
			}
		}
	}
}
