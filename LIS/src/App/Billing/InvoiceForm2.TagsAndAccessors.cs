/*
 * Holds the small predicates, key selectors and grid column builders that the invoice form passes
 * as delegates to LINQ queries and grid setup for invoices, charges, tags and case orders. Most
 * DelegateCache methods read one property or compare one status value. Where one method hands
 * another to a LINQ call or a column builder, it creates that delegate on first use, stores it in
 * a cache field and reuses it afterwards. The scope classes carry values such as a charge list,
 * selected ids, one order charge or an id array in public fields, and those fields must be
 * assigned before their predicates run.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
	internal partial class InvoiceForm2 : ScannerForm
	{
		private sealed partial class DelegateCache
		{
			/// <summary>
			/// Adds three editable string columns: Code, Name and ActiveDisplay. Only the third
			/// gets a customizer, which sets its caption through SetTagDisplayValue. That delegate
			/// is created on the first call and kept in TagCodeSetter.
			/// </summary>
			internal void BuildTagFilters(GridColumnConfigurator<TagDTO> columns)
			{
				columns
					.AddEditableColumn<string>(tag => tag.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
					.AddEditableColumn<string>(tag => tag.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
					.AddEditableColumn<string>(tag => tag.ActiveDisplay, TagCodeSetter ?? (TagCodeSetter = new Action<GridColumnBuilder2<TagDTO, string>>(Instance.SetTagDisplayValue)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
			}

			internal void SetTagDisplayValue(GridColumnBuilder2<TagDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(13842));
			}

			/// <summary>
			/// Builds the same three columns as BuildTagFilters, but caches the caption customizer
			/// in TagDisplaySetter. Both customizers apply the same resource caption.
			/// </summary>
			internal void BuildTagOrdering(GridColumnConfigurator<TagDTO> columns)
			{
				columns
					.AddEditableColumn<string>(tag => tag.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
					.AddEditableColumn<string>(tag => tag.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
					.AddEditableColumn<string>(tag => tag.ActiveDisplay, TagDisplaySetter ?? (TagDisplaySetter = new Action<GridColumnBuilder2<TagDTO, string>>(Instance.SetTagDisplayOrder)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
			}

			internal void SetTagDisplayOrder(GridColumnBuilder2<TagDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(13842));
			}

			internal int GetRequiredResultId(RequiredResultDTO result)
			{
				return result.Id;
			}

			internal bool IsChargeStatusActive(ChargeClientPatientDTO charge)
			{
				return charge.ChargeStatus == BillingChargeStatus.Paid;
			}

			/// <summary>
			/// True only when Price is exactly zero and no price rule is attached. For example,
			/// Price 0 with PriceRuleId null gives true, Price 0 with PriceRuleId 5 gives false,
			/// and Price 10 gives false.
			/// </summary>
			internal bool IsFreeChargeWithoutRule(ChargeClientPatientDTO charge)
			{
				if (charge.Price == decimal.Zero)
					return !charge.PriceRuleId.HasValue;
				return false;
			}

			internal int GetChargeOrderId(ChargeClientPatientDTO charge)
			{
				return charge.OrderId;
			}

			internal int GetChargeId(ChargeClientPatientDTO charge)
			{
				return charge.Id;
			}

			internal int GetInvoiceId(InvoiceClientPatientDTO invoice)
			{
				return invoice.Id;
			}

			internal int GetInvoiceRecordId2(InvoiceClientPatientDTO invoice)
			{
				return invoice.Id;
			}

			internal int GetChargeOrderKey(ChargeClientPatientDTO charge)
			{
				return charge.OrderId;
			}

			/// <summary>
			/// A null CanceledTests collection is treated as having no canceled tests and returns
			/// false, so Any is never called on null.
			/// </summary>
			internal bool HasCanceledTests(InvoiceClientPatientDTO invoice)
			{
				if (invoice.CanceledTests != null)
					return invoice.CanceledTests.Any();
				return false;
			}

			internal int GetInvoiceOrderId(InvoiceClientPatientDTO invoice)
			{
				return invoice.OrderId;
			}

			internal IEnumerable<ChargeClientPatientDTO> GetInvoiceCharges(InvoiceClientPatientDTO invoice)
			{
				return invoice.Charges;
			}

			/// <summary>
			/// Only charges that carry a price rule qualify, and the test uses Amount rather than
			/// Price. A rule charge with Amount 0 gives true, and a charge with no rule gives false
			/// whatever its Amount.
			/// </summary>
			internal bool IsRuleChargeZeroAmount(ChargeClientPatientDTO charge)
			{
				if (charge.PriceRuleId.HasValue)
					return charge.Amount == decimal.Zero;
				return false;
			}

			/// <summary>
			/// Needs both Paid status and a positive Id, so a Paid charge whose Id is 0 or negative
			/// is excluded.
			/// </summary>
			internal bool IsPersistedActiveCharge(ChargeClientPatientDTO charge)
			{
				return charge.ChargeStatus == BillingChargeStatus.Paid && charge.Id > 0;
			}

			internal int GetChargeRecordId2(ChargeClientPatientDTO charge)
			{
				return charge.Id;
			}

			internal int GetInvoiceKey(InvoiceClientPatientDTO invoice)
			{
				return invoice.Id;
			}

			internal int GetInvoiceIdentity(InvoiceClientPatientDTO invoice)
			{
				return invoice.Id;
			}

			internal bool IsBillingModeActive(InvoiceClientPatientDTO invoice)
			{
				return invoice.BillingMode == BillingSystemStatus.Correction;
			}

			internal int GetInvoiceNumber(InvoiceClientPatientDTO invoice)
			{
				return invoice.Id;
			}

			/// <summary>
			/// Changes each invoice in the list in place, setting BillingMode to None through
			/// ClearBillingMode. The callback is cached in InvoiceCallback99.
			/// </summary>
			internal void ResetBillingModes(List<InvoiceClientPatientDTO> invoices)
			{
				invoices.ForEach(InvoiceCallback99 ?? (InvoiceCallback99 = new Action<InvoiceClientPatientDTO>(Instance.ClearBillingMode)));
			}

			internal void ClearBillingMode(InvoiceClientPatientDTO invoice)
			{
				invoice.BillingMode = BillingSystemStatus.None;
			}

			internal void SetOrderJobPending(InvoiceClientPatientDTO invoice)
			{
				invoice.OrderJobStatus = OrderRequisitionStatus.Active;
			}

			internal string GetKeyValueText(KeyValuePair<int, string> pair)
			{
				return pair.Value;
			}

			internal int GetInvoiceIdNumber(InvoiceClientPatientDTO invoice)
			{
				return invoice.Id;
			}

			internal int GetInvoiceIdCode(InvoiceClientPatientDTO invoice)
			{
				return invoice.Id;
			}

			internal int GetInvoiceUniqueId(InvoiceClientPatientDTO invoice)
			{
				return invoice.Id;
			}

			internal int GetInvoiceLinkId(InvoiceClientPatientDTO invoice)
			{
				return invoice.Id;
			}

			/// <summary>
			/// An accept-all filter that returns true for every invoice.
			/// </summary>
			internal bool AlwaysInclude(InvoiceClientPatientDTO invoice)
			{
				return true;
			}

			internal string GetCaseCode(CaseOrderDTO caseOrder)
			{
				return caseOrder.CaseCode;
			}

			internal string GetCaseCodeValue(CaseOrderDTO caseOrder)
			{
				return caseOrder.CaseCode;
			}

			/// <summary>
			/// True for every OrderJobStatus value except IntentionalCancel.
			/// </summary>
			internal bool IsOrderJobNotCancelled(InvoiceClientPatientDTO invoice)
			{
				return invoice.OrderJobStatus != OrderRequisitionStatus.IntentionalCancel;
			}

			internal IEnumerable<int> PassThroughIds(IEnumerable<int> ids)
			{
				return ids;
			}

			internal int GetChargeOrderNo(ChargeClientPatientDTO charge)
			{
				return charge.OrderId;
			}

			/// <summary>
			/// A null Charges collection returns true, the same as having no Paid charge. Otherwise
			/// it returns true only when no charge passes IsChargeActive, whose delegate is cached
			/// in ChargeActiveFilter.
			/// </summary>
			internal bool HasNoActiveCharges(InvoiceClientPatientDTO invoice)
			{
				if (invoice.Charges != null)
					return !invoice.Charges.Any(ChargeActiveFilter ?? (ChargeActiveFilter = new Func<ChargeClientPatientDTO, bool>(Instance.IsChargeActive)));
				return true;
			}

			internal bool IsChargeActive(ChargeClientPatientDTO charge)
			{
				return charge.ChargeStatus == BillingChargeStatus.Paid;
			}

			internal int GetInvoiceRowId2(InvoiceClientPatientDTO invoice)
			{
				return invoice.Id;
			}

			/// <summary>
			/// Returns true while LoadCharges is false. MarkChargesLoaded sets the flag, so once an
			/// invoice is marked, this check returns false for it.
			/// </summary>
			internal bool ShouldLoadCharges(InvoiceClientPatientDTO invoice)
			{
				return !invoice.LoadCharges;
			}

			internal void MarkChargesLoaded(InvoiceClientPatientDTO invoice)
			{
				invoice.LoadCharges = true;
			}

			internal int GetInvoiceReference(InvoiceClientPatientDTO invoice)
			{
				return invoice.Id;
			}

			internal int GetInvoiceTrackingId(InvoiceClientPatientDTO invoice)
			{
				return invoice.Id;
			}

			internal int GetInvoiceSerial(InvoiceClientPatientDTO invoice)
			{
				return invoice.Id;
			}

			internal void SetOrderJobDone(InvoiceClientPatientDTO invoice)
			{
				invoice.OrderJobStatus = OrderRequisitionStatus.Active;
			}
		}

		/// <summary>
		/// Holds captured state for charge and invoice predicates. Charges and SelectedIds must be
		/// assigned before use, because a null field throws when its predicate runs.
		/// </summary>
		private sealed class ChargeSelectionScope
		{
			public List<ChargeClientPatientDTO> Charges;
			public IEnumerable<int> SelectedIds;

			/// <summary>
			/// Projects the whole Charges list through GetChargeIdentifier on every call and looks
			/// for charge.Id among the results. The cost therefore grows with the list length for
			/// each charge tested.
			/// </summary>
			internal bool ChargeIdInSelection(ChargeClientPatientDTO charge)
			{
				return Charges.Select(DelegateCache.ChargeIntReader70 ?? (DelegateCache.ChargeIntReader70 = new Func<ChargeClientPatientDTO, int>(DelegateCache.Instance.GetChargeIdentifier))).Contains(charge.Id);
			}

			internal bool IsInvoiceIdSelected(InvoiceClientPatientDTO invoice)
			{
				return SelectedIds.Contains(invoice.Id);
			}
		}

		/// <summary>
		/// OrderCharge must be set before either predicate runs.
		/// </summary>
		private sealed class OrderChargeScope
		{
			public ChargeClientPatientDTO OrderCharge;

			/// <summary>
			/// Matches when the invoice's Id equals the captured charge's OrderId, so an invoice is
			/// paired with a charge by that order key rather than by the charge's own Id.
			/// </summary>
			internal bool MatchesChargeOrder(InvoiceClientPatientDTO invoice)
			{
				return invoice.Id == OrderCharge.OrderId;
			}

			internal bool MatchesChargeId(ChargeClientPatientDTO charge)
			{
				return charge.Id == OrderCharge.Id;
			}
		}

		/// <summary>
		/// IdArray is searched linearly for each invoice tested, and it must be assigned before the
		/// predicate runs.
		/// </summary>
		private sealed class IdSetScope
		{
			public int[] IdArray;

			internal bool IsInvoiceInIdSet(InvoiceClientPatientDTO invoice)
			{
				return IdArray.Contains(invoice.Id);
			}
		}

		private sealed partial class OrderEntryContext
		{
			/// <summary>
			/// These fields are public and stay unset until a caller assigns them.
			/// </summary>
			public OrderService Orders;
			public List<int> IdList;
			public IRelationEngine Context;
		}
	}
}
