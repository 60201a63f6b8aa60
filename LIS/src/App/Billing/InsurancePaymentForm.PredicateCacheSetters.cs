/*
 * Checks whether a payment already appears among the invoice grid's rows, and holds the nested
 * cache of delegates and column-configuration methods used for the insurance payment and charge
 * grids. The membership check reads one static delegate slot, fills it on first use from the
 * shared PredicateCache instance, and reuses it on later calls. The Configure methods each take a
 * column builder for a PaymentInsuranceDTO value and set its caption from a numeric resource key,
 * plus its visibility, width and focus behaviour. The static Action and Func fields are typed
 * slots, one per column or selector, that hold such delegates once they are assigned.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
	internal partial class InsurancePaymentForm : ScannerForm
	{
		/// <summary>
		/// Returns true when some row of invoiceTransactions projects to the same int as
		/// transaction.Id. The projection is the cached key selector rather than a row's own Id, so
		/// the match depends on what GetInsuranceKey returns. transaction must be non-null, because
		/// its Id is read before Contains runs.
		/// </summary>
		private bool ContainsPaymentInsuranceId(PaymentInsuranceDTO transaction)
		{
			// GetRows is called on every check, so the answer reflects the grid's current rows. An
			// empty result makes the method return false.
			var transactionIds = invoiceTransactions.GetRows();
			// Reads the shared static slot, which stays null until the first call fills it. Any
			// code that later assigns this field changes the selector used here on every following
			// call.
			var selectId = PredicateCache.GetPaymentInsuranceIdentity;
			if (selectId == null)
			{
				// Converting the instance method group to a Func allocates a new delegate. Storing
				// it in the static slot means this happens once, and the delegate stays bound to
				// the single Instance object.
				selectId = PredicateCache.Instance.GetInsuranceKey;
				PredicateCache.GetPaymentInsuranceIdentity = selectId;
			}
			// Select is lazy and Contains stops at the first equal key, so rows are projected in
			// order only until a match is found. Example: rows whose keys are 3 and 7 with
			// transaction.Id 7 give true after two projections. With transaction.Id 5, both rows
			// are scanned and the result is false.
			return transactionIds.Select(selectId).Contains(transaction.Id);
		}

		private sealed partial class PredicateCache
		{
			/// <summary>
			/// Setter slots hold delegates that take a typed column builder, and the second type
			/// argument is the column's value type, e.g. int for the key and DateTime? for the
			/// received date. These signatures match the Configure methods below, so those methods
			/// can be stored here as method groups on Instance.
			/// </summary>
			public static Action<GridColumnBuilder2<PaymentInsuranceDTO, int>> SetPaymentInsuranceKey;
			public static Action<GridColumnBuilder2<PaymentInsuranceDTO, string>> SetPaymentInsuranceCode;
			public static Action<GridColumnBuilder2<PaymentInsuranceDTO, int>> SetPaymentInsuranceSequence;
			public static Action<GridColumnBuilder2<PaymentInsuranceDTO, string>> SetPaymentInsuranceReference;
			public static Action<GridColumnBuilder2<PaymentInsuranceDTO, string>> SetPaymentInsuranceNote;
			public static Action<GridColumnBuilder2<PaymentInsuranceDTO, string>> SetPaymentInsurancePayerName;
			public static Action<GridColumnBuilder2<PaymentInsuranceDTO, DateTime?>> SetPaymentInsuranceReceivedDate;
			public static Action<GridColumnBuilder2<PaymentInsuranceDTO, string>> SetPaymentInsuranceCheckNumber;
			public static Action<GridColumnBuilder2<PaymentInsuranceDTO, string>> SetPaymentInsuranceAuthorization;
			public static Action<GridColumnBuilder2<PaymentInsuranceDTO, string>> SetPaymentInsuranceBatchName;
			public static Action<GridColumnBuilder2<PaymentInsuranceDTO, string>> SetPaymentInsuranceProviderName;
			public static Action<GridColumnBuilder2<PaymentInsuranceDTO, string>> SetPaymentInsuranceClaimNumber;
			public static Action<GridColumnBuilder2<PaymentInsuranceDTO, DateTime>> SetPaymentInsuranceDepositDate;
			public static Action<GridColumnBuilder2<PaymentInsuranceDTO, decimal>> SetPaymentInsuranceAmount;
			public static Action<GridColumnBuilder2<PaymentInsuranceDTO, decimal>> SetPaymentInsuranceAllowedAmount;
			public static Action<GridColumnBuilder2<PaymentInsuranceDTO, decimal>> SetPaymentInsuranceWriteOffAmount;
			public static Action<GridColumnBuilder2<PaymentInsuranceDTO, decimal>> SetPaymentInsuranceAdjustmentAmount;
			public static Action<GridColumnBuilder2<PaymentInsuranceDTO, decimal>> SetPaymentInsuranceDeductibleAmount;
			public static Action<GridColumnBuilder2<PaymentInsuranceDTO, decimal>> SetPaymentInsuranceCoinsuranceAmount;
			public static Action<GridColumnBuilder2<PaymentInsuranceDTO, decimal>> SetPaymentInsuranceCopayAmount;
			public static Action<GridColumnBuilder2<PaymentInsuranceDTO, decimal>> SetPaymentInsuranceRefundAmount;
			public static Action<GridColumnBuilder2<PaymentInsuranceDTO, decimal>> SetPaymentInsuranceBalanceAmount;
			public static Action<GridColumnBuilder2<PaymentInsuranceDTO, string>> SetPaymentInsuranceStatusText;
			public static Action<GridColumnBuilder2<PaymentInsuranceDTO, BillingImportedPaymentStatus?>> SetPaymentInsuranceStatus;
			/// <summary>
			/// From here on, the setters take builders over PaymentInsuranceChargesDTO. They
			/// configure columns built over charge rows rather than payment rows.
			/// </summary>
			public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO, int>> SetChargeSequence;
			public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO, int>> SetChargeLineNumber;
			public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO, string>> SetChargeProcedureCode;
			public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO, string>> SetChargeModifier;
			public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO, string>> SetChargeDiagnosisCode;
			public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO, int>> SetChargeUnits;
			public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal>> SetChargeBilledAmount;
			public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO, string>> SetChargeDescription;
			public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO, string>> SetChargeNote;
			public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal>> SetChargeAllowedAmount;
			public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal>> SetChargePaidAmount;
			public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal>> SetChargeAdjustmentAmount;
			public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal>> SetChargeDeductibleAmount;
			public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal>> SetChargeCoinsuranceAmount;
			public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal>> SetChargeCopayAmount;
			public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal>> SetChargeWriteOffAmount;
			public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal>> SetChargeBalanceAmount;
			public static Action<GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal>> SetChargeRemainingAmount;
			/// <summary>
			/// Selector and predicate slots each map one DTO to a key, amount, flag or child
			/// sequence. Like GetPaymentInsuranceIdentity, each stays null until something assigns
			/// it.
			/// </summary>
			public static Func<PaymentInsuranceDTO, int> SelectPaymentInsuranceId;
			public static Func<PaymentInsuranceDTO, IEnumerable<PaymentInsuranceChargesDTO>> SelectPaymentInsuranceCharges;
			public static Func<PaymentInsuranceDTO, decimal> GetPaymentInsuranceAmount;
			public static Func<PaymentInsuranceChargesDTO, int> GetChargeId;
			public static Func<PaymentInsuranceDTO, int> GetPaymentInsuranceIdentity;
			public static Func<PaymentInsuranceDTO, int> GetPaymentInsuranceCount;
			public static Func<PaymentInsuranceDTO, IEnumerable<PaymentInsuranceChargesDTO>> GetPaymentInsuranceChargeList;
			public static Func<PaymentInsuranceDTO, IEnumerable<PaymentInsuranceChargesDTO>> GetPaymentInsuranceChargeItems;
			public static Func<PaymentInsuranceDTO, bool> IsPaymentInsuranceValid;
			public static Func<PaymentInsuranceDTO, string> GetPaymentInsuranceDisplayName;
			public static Func<PaymentInsuranceDTO, bool> IsPaymentInsurancePosted;
			public static Func<PaymentInsuranceDTO, bool> IsPaymentInsuranceVoided;
			public static Func<PaymentInsuranceDTO, bool> IsPaymentInsuranceReconciled;
			public static Func<PaymentInsuranceDTO, int> GetPaymentInsuranceSequence;
			public static Func<PaymentInsuranceDTO, int> GetPaymentInsuranceRank;
			public static Func<TransactionSearchDTO, int> GetTransactionSearchId;
			public static Func<TransactionSearchDTO, bool> IsTransactionSearchActive;
			public static Func<TransactionSearchDTO, int> GetTransactionSearchCount;
			public static Func<PaymentInsuranceDTO, bool> IsPaymentInsuranceMatched;
			public static Func<PaymentInsuranceDTO, bool> IsPaymentInsuranceApproved;
			public static Func<PaymentInsuranceDTO, bool> IsPaymentInsuranceEligible;
			public static Func<PaymentInsuranceDTO, int> GetPaymentInsuranceBatchId;
			public static Func<PaymentInsuranceDTO, int> GetPaymentInsurancePayerId;
			public static Func<PaymentInsuranceDTO, int> GetPaymentInsuranceProviderId;
			public static Func<PaymentInsuranceChargesDTO, bool> ChargeFilterCache;
			public static Func<PaymentInsuranceDTO, IEnumerable<PaymentInsuranceChargesDTO>> GetPaymentInsuranceChargesFiltered;
			public static Func<PaymentInsuranceDTO, bool> IsPaymentInsuranceClosed;
			public static Func<PaymentInsuranceDTO, bool> IsPaymentInsuranceRejected;
			public static Func<PaymentInsuranceDTO, bool> IsPaymentInsurancePending;
			public static Func<PaymentInsuranceDTO, IEnumerable<PaymentInsuranceChargesDTO>> GetPaymentInsuranceChargesSource;
			public static Func<PaymentInsuranceChargesDTO, decimal> GetChargeNetAmount;
			public static Func<PaymentInsuranceChargesDTO, decimal> GetChargeTotalAmount;
			public static Func<PaymentInsuranceDTO, int> GetPaymentInsuranceLineId;
			public static Func<PaymentInsuranceDTO, int> GetPaymentInsuranceGroupId;
			public static Func<PaymentInsuranceDTO, string> GetPaymentInsuranceDescription;
			public static Func<PaymentInsuranceDTO, bool> IsPaymentInsuranceFlagged;
			public static Func<PaymentInsuranceDTO, int> GetPaymentInsuranceOrder;
			public static Func<PaymentInsuranceDTO, bool> IsPaymentInsuranceLocked;
			public static Func<PaymentInsuranceDTO, int> GetPaymentInsuranceTypeId;
			public static Func<PaymentInsuranceDTO, int> GetPaymentInsuranceStatusId;
			public static Func<PaymentInsuranceDTO, bool> IsPaymentInsuranceArchived;
			public static Func<PaymentInsuranceDTO, IEnumerable<PaymentInsuranceChargesDTO>> GetPaymentInsuranceChargeSet;
			public static Func<PaymentInsuranceChargesDTO, IEnumerable<int>> GetChargeIdentifiers;
			public static Func<TransactionSearchDTO, int> GetTransactionSearchSortKey;

			/// <summary>
			/// One shared instance is created when the class is first used. Delegates made from its
			/// instance methods, such as the one cached in ContainsPaymentInsuranceId, all bind to
			/// this object.
			/// </summary>
			public static readonly PredicateCache Instance = new PredicateCache();

			/// <summary>
			/// The key column gets a caption, starts hidden and also calls HideFromCustomization.
			/// Each call in the chain returns the builder that the next call continues on.
			/// </summary>
			internal void ConfigurePaymentInsuranceKey(GridColumnBuilder2<PaymentInsuranceDTO, int> column)
			{
				column
					.WithCaption(ResourceStrings.GetString2(82514))
					.WithVisible(false)
					.HideFromCustomization();
			}

			/// <summary>
			/// This column is hidden like the key column but skips HideFromCustomization. It is the
			/// only hidden column in this group configured that way.
			/// </summary>
			internal void ConfigurePaymentInsuranceCode(GridColumnBuilder2<PaymentInsuranceDTO, string> column)
			{
				column
					.WithCaption(ResourceStrings.GetString2(150837))
					.WithVisible(false);
			}

			/// <summary>
			/// Uses the same three settings as the key column: caption, hidden, and
			/// HideFromCustomization.
			/// </summary>
			internal void ConfigurePaymentInsuranceSequence(GridColumnBuilder2<PaymentInsuranceDTO, int> column)
			{
				column
					.WithCaption(ResourceStrings.GetString2(392964))
					.WithVisible(false)
					.HideFromCustomization();
			}

			/// <summary>
			/// Follows the same pattern as the sequence column, over a string value instead of an
			/// int.
			/// </summary>
			internal void ConfigurePaymentInsuranceReference(GridColumnBuilder2<PaymentInsuranceDTO, string> column)
			{
				column
					.WithCaption(ResourceStrings.GetString2(409765))
					.WithVisible(false)
					.HideFromCustomization();
			}

			/// <summary>
			/// The visible columns from here on share one pattern: a caption from a resource key,
			/// FitToBestWidth sizing and WithAllowFocus(false). Only the caption key and the
			/// column's value type differ between them.
			/// </summary>
			internal void ConfigurePaymentInsuranceNote(GridColumnBuilder2<PaymentInsuranceDTO, string> column)
			{
				column
					.WithCaption(ResourceStrings.GetString2(151852))
					.FitToBestWidth()
					.WithAllowFocus(false);
			}

			/// <summary>
			/// Uses the same visible-column pattern as the note column, with its own caption key.
			/// </summary>
			internal void ConfigurePaymentInsurancePayerName(GridColumnBuilder2<PaymentInsuranceDTO, string> column)
			{
				column
					.WithCaption(ResourceStrings.GetString2(151808))
					.FitToBestWidth()
					.WithAllowFocus(false);
			}

			/// <summary>
			/// The column's value type is DateTime?, so a row with no received date still yields a
			/// value for this column. The deposit date column below instead uses a non-nullable
			/// DateTime.
			/// </summary>
			internal void ConfigurePaymentInsuranceReceivedDate(GridColumnBuilder2<PaymentInsuranceDTO, DateTime?> column)
			{
				column
					.WithCaption(ResourceStrings.GetString2(106938))
					.FitToBestWidth()
					.WithAllowFocus(false);
			}

			/// <summary>
			/// Uses the same visible-column pattern, over a string value.
			/// </summary>
			internal void ConfigurePaymentInsuranceCheckNumber(GridColumnBuilder2<PaymentInsuranceDTO, string> column)
			{
				column
					.WithCaption(ResourceStrings.GetString2(147337))
					.FitToBestWidth()
					.WithAllowFocus(false);
			}

			/// <summary>
			/// Uses the same visible-column pattern, with its own caption key.
			/// </summary>
			internal void ConfigurePaymentInsuranceAuthorization(GridColumnBuilder2<PaymentInsuranceDTO, string> column)
			{
				column
					.WithCaption(ResourceStrings.GetString2(337090))
					.FitToBestWidth()
					.WithAllowFocus(false);
			}

			/// <summary>
			/// Uses the same visible-column pattern, over a string value.
			/// </summary>
			internal void ConfigurePaymentInsuranceBatchName(GridColumnBuilder2<PaymentInsuranceDTO, string> column)
			{
				column
					.WithCaption(ResourceStrings.GetString2(151146))
					.FitToBestWidth()
					.WithAllowFocus(false);
			}

			/// <summary>
			/// Uses the same visible-column pattern, with its own caption key.
			/// </summary>
			internal void ConfigurePaymentInsuranceProviderName(GridColumnBuilder2<PaymentInsuranceDTO, string> column)
			{
				column
					.WithCaption(ResourceStrings.GetString2(168884))
					.FitToBestWidth()
					.WithAllowFocus(false);
			}

			/// <summary>
			/// Uses the same visible-column pattern, over a string value.
			/// </summary>
			internal void ConfigurePaymentInsuranceClaimNumber(GridColumnBuilder2<PaymentInsuranceDTO, string> column)
			{
				column
					.WithCaption(ResourceStrings.GetString2(407749))
					.FitToBestWidth()
					.WithAllowFocus(false);
			}

			/// <summary>
			/// The deposit date is a non-nullable DateTime, so every row supplies a date here.
			/// Sizing and focus settings match the other visible columns.
			/// </summary>
			internal void ConfigurePaymentInsuranceDepositDate(GridColumnBuilder2<PaymentInsuranceDTO, DateTime> column)
			{
				column
					.WithCaption(ResourceStrings.GetString2(169644))
					.FitToBestWidth()
					.WithAllowFocus(false);
			}
		}
	}
}
