/*
 * Small helper classes give the invoice batch form the predicates and actions it needs to select,
 * waive, filter, reload and refresh invoice and charge rows. Each holds the values it works on in
 * public fields, and the caller must set them before calling its methods. Most helpers reach back
 * into the form through an Owner field to read or change pendingIds, processedIds and the grids,
 * or to call ProcessOrderJobs and the checksum methods. Several cache a predicate in a field on
 * first use and reuse it on later calls.
 */
#region Using Directives

using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace App.Billing
{
	internal partial class InvoiceBatchProcessor : ScannerForm
	{
		private sealed partial class BillingMarkState
		{
			/// <summary>
			/// Runs the order jobs on InvoiceList first, then recomputes charge checksums and then
			/// invoice checksums over the rows visible at that moment, so the checksums are taken
			/// after the jobs have run. The visible rows are fetched separately for each checksum
			/// pass.
			/// </summary>
			internal void RefreshInvoices()
			{
				Owner.ProcessOrderJobs(InvoiceList);
				Owner.UpdateChargeChecksums(Owner.fieldAccess.GetVisibleRows().ToList());
				Owner.UpdateInvoiceChecksums(Owner.fieldAccess.GetVisibleRows().ToList());
			}
		}

		private sealed class InvoiceRowActions
		{
			public InvoiceBatchProcessor Owner;

			public IEnumerable<int> selectedIds;

			public InvoiceRowActions()
			{
			}

			/// <summary>
			/// Adds the invoice id to pendingIds only when no entry equals it, which keeps the list
			/// free of duplicates; an empty list passes All, so its first id is always added. For
			/// example, with pendingIds [3, 5], id 5 is skipped and id 7 is appended.
			/// </summary>
			internal void AddIfNotSelected(InvoiceClientPatientDTO dto)
			{
				var matcher = new IdMismatchMatcher();
				matcher.Invoice = dto;

				if (Owner.pendingIds.All(matcher.IsDifferentId))
				{
					Owner.pendingIds.Add(matcher.Invoice.Id);
				}
			}

			/// <summary>
			/// selectedIds must be assigned before this is called, because LINQ Contains throws on
			/// a null source.
			/// </summary>
			internal bool IsNotSelected(InvoiceClientPatientDTO dto)
			{
				return !selectedIds.Contains(dto.Id);
			}

			/// <summary>
			/// Removes the id only when it is present, and Remove drops only its first occurrence.
			/// </summary>
			internal void RemoveFromSelection(InvoiceClientPatientDTO dto)
			{
				var matcher = new InvoiceIdMatcher();
				matcher.Invoice = dto;

				if (Owner.pendingIds.Any(matcher.IsSameId))
				{
					Owner.pendingIds.Remove(matcher.Invoice.Id);
				}

				// The status is set to Waived even when the id was not pending, and IsUnbilled
				// later excludes invoices with this exact string.
				matcher.Invoice.JobStatus = EnumHelper.ValueToString(OrderRequisitionStatus.Waived, true);
			}
		}

		private sealed class IdMismatchMatcher
		{
			public InvoiceClientPatientDTO Invoice;

			public IdMismatchMatcher()
			{
			}

			internal bool IsDifferentId(int i)
			{
				return i != Invoice.Id;
			}
		}

		private sealed class InvoiceIdMatcher
		{
			public InvoiceClientPatientDTO Invoice;

			public InvoiceIdMatcher()
			{
			}

			internal bool IsSameId(int i)
			{
				return i == Invoice.Id;
			}
		}

		/// <summary>
		/// Carries a target id for two equality predicates, one for invoices and one for raw ids,
		/// plus the form reference that ChargeAssignmentContext uses to compute checksums.
		/// </summary>
		private sealed class IdComparer
		{
			public int TargetId;

			public InvoiceBatchProcessor Owner;

			public IdComparer()
			{
			}

			internal bool MatchesInvoiceId(InvoiceClientPatientDTO dto)
			{
				return dto.Id == TargetId;
			}

			internal bool MatchesId(int i)
			{
				return i == TargetId;
			}
		}

		private sealed class ChargeAssignmentContext
		{
			public InvoiceClientPatientDTO Invoice;

			public IdComparer IdScope;

			public ChargeAssignmentContext()
			{
			}

			/// <summary>
			/// Parent is set before the checksum is computed, so any part of the checksum that
			/// reads the parent sees this invoice.
			/// </summary>
			internal void AssignParentAndChecksum(ChargeClientPatientDTO charge)
			{
				charge.Parent = Invoice;
				charge.CheckSum = IdScope.Owner.ComputeChargeChecksum(charge);
			}
		}

		private sealed class ChargeRefreshContext
		{
			public InvoiceBatchProcessor Owner;

			public List<InvoiceClientPatientDTO> invoices;

			public Func<InvoiceClientPatientDTO, bool> filter;

			public ChargeRefreshContext()
			{
			}

			/// <summary>
			/// On the first call the filter field is filled with IsUnbilled and then reused; only
			/// the invoices that pass it are sent to ProcessOrderJobs.
			/// </summary>
			internal void ApplyFilter()
			{
				var owner = Owner;

				var dtos = invoices;

				Func<InvoiceClientPatientDTO, bool> predicate = filter;

				if (predicate == null)
				{
					predicate = filter = IsUnbilled;
				}

				owner.ProcessOrderJobs(dtos.Where(predicate).ToList());
			}

			/// <summary>
			/// An invoice counts as unbilled only when its id is missing from processedIds and its
			/// JobStatus differs from the Waived text, which is built by the same EnumHelper call
			/// as in RemoveFromSelection.
			/// </summary>
			internal bool IsUnbilled(InvoiceClientPatientDTO dto)
			{
				return !Owner.processedIds.Contains(dto.Id) && dto.JobStatus != EnumHelper.ValueToString(OrderRequisitionStatus.Waived, true);
			}
		}

		private sealed class PatientIdSourceContext
		{
			public IEnumerable<int> OrderIds;

			public InvoiceBatchProcessor Owner;

			public Predicate<InvoiceClientPatientDTO> Filter;

			public PatientIdSourceContext()
			{
			}

			internal bool IsSelectedOrder(InvoiceClientPatientDTO dto)
			{
				return OrderIds.Contains(dto.Id);
			}
		}

		private sealed class InvoiceLoader
		{
			public InvoicePatientService InvoiceService;

			public PatientIdSourceContext Filter;

			public InvoiceLoader()
			{
			}

			internal List<InvoiceClientPatientDTO> LoadInvoicesByOrders()
			{
				return InvoiceService.GetInvoicesByOrderIds(Filter.OrderIds).ToList();
			}
		}

		private sealed class InvoiceGridResetter
		{
			public List<InvoiceClientPatientDTO> Invoices;

			public InvoiceLoader Loader;

			public InvoiceGridResetter()
			{
			}

			/// <summary>
			/// Builds the order-id predicate on first use and passes it to the grid's FilterRows
			/// before Invoices are added. It then unselects every invoice row and clears the charge
			/// grid, so no charges stay on screen for a row that is no longer selected.
			/// </summary>
			internal void ResetGrid()
			{
				var grid = Loader.Filter.Owner.fieldAccess;
				var predicate = Loader.Filter.Filter;

				if (predicate == null)
				{
					predicate = Loader.Filter.Filter = new Predicate<InvoiceClientPatientDTO>(Loader.Filter.IsSelectedOrder);
				}

				grid.FilterRows(predicate);

				Loader.Filter.Owner.fieldAccess.AddRange(Invoices);
				Loader.Filter.Owner.invoiceGrid.UnSelectAllRow();
				Loader.Filter.Owner.chargeGrid.Clear();
			}
		}

		private sealed class ChargeGridContext
		{
			public List<int> Ids;

			public ChargeGridContext()
			{
			}

			internal bool IsContainedId(InvoiceClientPatientDTO dto)
			{
				return Ids.Contains(dto.Id);
			}
		}

		private sealed class ModifierCodeMatcher
		{
			public IEnumerable<string> Codes;

			public ModifierCodeMatcher()
			{
			}

			/// <summary>
			/// ElementAtOrDefault returns null past the end of Codes, so with a single code the
			/// second, third and fourth matchers compare against null and match only modifiers
			/// whose Code is null.
			/// </summary>
			internal bool MatchesFirstCode(ModifierDTO dto)
			{
				return dto.Code == Codes.ElementAtOrDefault(0);
			}

			internal bool MatchesSecondCode(ModifierDTO dto)
			{
				return dto.Code == Codes.ElementAtOrDefault(1);
			}

			internal bool MatchesThirdCode(ModifierDTO dto)
			{
				return dto.Code == Codes.ElementAtOrDefault(2);
			}

			internal bool MatchesFourthCode(ModifierDTO dto)
			{
				return dto.Code == Codes.ElementAtOrDefault(3);
			}
		}

		private sealed class DialogLocals
		{
			public int[] OrderIds;

			public List<int> PhysicianIds;

			public MIVITIX.Core.BusinessLogic.Services.OrderEntry.PhysicianService PhysicianService;

			public DialogLocals()
			{
			}

			internal void AssignPhysician()
			{
				PhysicianService.AddPhysicianToOrders(OrderIds, PhysicianIds);
			}
		}

		private sealed class PatientIdFilter
		{
			public HashSet<int> PatientIds;

			public PatientIdFilter()
			{
			}

			internal bool IsPatientIncluded(InvoiceClientPatientDTO dto)
			{
				return PatientIds.Contains(dto.PatientID);
			}
		}

		private sealed class OrderIdFilter
		{
			public List<int> OrderIds;

			public OrderIdFilter()
			{
			}

			internal bool IsOrderIncluded(InvoiceClientPatientDTO dto)
			{
				return OrderIds.Contains(dto.Id);
			}
		}

		private sealed class OrderChargeWaiver
		{
			public ChargeService ChargeService;

			public BillingOrderService BillingOrderService;

			public OrderIdFilter Ids;

			public OrderChargeWaiver()
			{
			}

			/// <summary>
			/// Charges are waived before the billing status is updated for the same order ids.
			/// </summary>
			internal void WaiveAndUpdateStatus()
			{
				ChargeService.WaiveOrderCharges(Ids.OrderIds);
				BillingOrderService.UpdateBillingStatus(Ids.OrderIds);
			}
		}

		private sealed class TravelFeeChargeAdder
		{
			public IEnumerable<InvoiceClientPatientDTO> Invoices;

			public List<M2MBillingTravelFeeOrderDTO> TravelFees;

			public InvoicePatientService InvoiceService;

			public TravelFeeChargeAdder()
			{
			}

			internal void AddTravelFeeCharge()
			{
				InvoiceService.AddTravelFeeCharge(Invoices, TravelFees);
			}
		}

		private sealed class DiagnosisAssigner
		{
			public List<int> OrderIds;

			public List<int> DiagnosisIds;

			public DiagnosisService DiagnosisService;

			public DiagnosisAssigner()
			{
			}

			internal void AssignDiagnoses()
			{
				DiagnosisService.AddDiagnosisToPatient(OrderIds, DiagnosisIds);
			}
		}

		private sealed class PatientIdArrayFilter
		{
			public int[] OrderIds;

			public PatientIdArrayFilter()
			{
			}

			/// <summary>
			/// Checks the invoice's PatientID against the values held in OrderIds.
			/// </summary>
			internal bool IsPatientInOrders(InvoiceClientPatientDTO dto)
			{
				return OrderIds.Contains(dto.PatientID);
			}
		}

		private sealed class ChargeIdFilter
		{
			public IEnumerable<ChargeClientPatientDTO> Charges;

			public ChargeIdFilter()
			{
			}

			/// <summary>
			/// The id selector is created once and stored in the static DelegateCache.ChargeCodeKey
			/// for later calls. Each call enumerates Charges again and projects every charge
			/// through GetChargeIdKey before looking for charge.Id.
			/// </summary>
			internal bool HasChargeId(ChargeClientPatientDTO charge)
			{
				var charges = Charges;
				var selector = DelegateCache.ChargeCodeKey;

				if (selector == null)
				{
					selector = new Func<ChargeClientPatientDTO, int>(DelegateCache.Instance.GetChargeIdKey);
					DelegateCache.ChargeCodeKey = selector;
				}

				return charges.Select(selector).Contains(charge.Id);
			}
		}

		private sealed class InvoiceChargeFilter
		{
			public ChargeClientPatientDTO Charge;

			public Func<ChargeClientPatientDTO, bool> Predicate;

			public InvoiceChargeFilter()
			{
			}

			/// <summary>
			/// IsSameCharge is cached in Predicate on first use; an invoice with no charges returns
			/// false.
			/// </summary>
			internal bool HasMatchingCharge(InvoiceClientPatientDTO invoice)
			{
				var charges = invoice.Charges;
				var predicate = Predicate;

				if (predicate == null)
				{
					predicate = Predicate = IsSameCharge;
				}

				return charges.Any(predicate);
			}

			internal bool IsSameCharge(ChargeClientPatientDTO charge)
			{
				return charge.Id == Charge.Id;
			}

			internal bool MatchesInvoiceCharge(ChargeClientPatientDTO charge)
			{
				return charge.Id == Charge.Id;
			}
		}

		private sealed class IdSetFilter
		{
			public IEnumerable<int> Ids;

			public IdSetFilter()
			{
			}

			internal bool IsInIdSet(InvoiceClientPatientDTO dto)
			{
				return Ids.Contains(dto.Id);
			}
		}
	}
}
