/*
 * Nested helper objects for InvoiceInsuranceForm2 that each capture one or two values, such as an
 * invoice, an id list or the owning form, and expose a method for use as a predicate or callback
 * in LINQ queries and UI-thread invocations. The busiest is LoadState.LoadAsync, a polling loop
 * that reads the invoice grid's visible rows, loads charges for newly seen ids and toggles the
 * charge grid's select-all. It works with the form's pendingIds collection, which RecordIdHolder
 * adds to, and with currentFrame, which RowIndicatorPainter draws on rows.
 */
namespace App.Billing {
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Linq;
	using System.Threading;
	using System.Threading.Tasks;
	using DevExpress.XtraGrid.Views.Grid;
	using MIVITIX.Core.BusinessLogic.Interfaces;
	using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
	using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
	using MIVITIX.Core.DataTransferObjects.Billing.Enums;
	using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
	using MIVITIX.Core.Shared.Enums;
	using MIVITIX.LIS.Environment;

	internal partial class InvoiceInsuranceForm2 : ScannerForm {
		private sealed partial class RecordIdHolder {
			internal void SelectInvoice(InvoiceInsuranceDTO invoice) {
				ExcludeInvoicePredicate predicate = new ExcludeInvoicePredicate();
				predicate.Invoice = invoice;
				// An id is added only when no pending id equals it, so repeated selection of one
				// invoice leaves a single entry.
				if (Owner.pendingIds.All(predicate.IsDifferentInvoice)) {
					Owner.pendingIds.TryAdd(predicate.Invoice.Id);
				}
			}
			internal bool IsNewInvoice(InvoiceInsuranceDTO invoice) {
				return !ExistingIds.Contains(invoice.Id);
			}
			internal void MarkInvoiceAsCompleted(InvoiceInsuranceDTO invoice) {
				SameInvoicePredicate predicate = new SameInvoicePredicate();
				predicate.Invoice = invoice;
				if (Owner.pendingIds.Any(predicate.IsSameInvoice)) {
					Enumerable.Take<int>(Owner.pendingIds, predicate.Invoice.Id);
				}
				// The status is set to Completed whether or not the id was found among the pending
				// ids.
				predicate.Invoice.JobStatus = OrderRequisitionStatus.Completed;
			}
		}
		private sealed class ExcludeInvoicePredicate {
			public InvoiceInsuranceDTO Invoice;
			internal bool IsDifferentInvoice(int id) {
				return id != Invoice.Id;
			}
		}
		private sealed class SameInvoicePredicate {
			public InvoiceInsuranceDTO Invoice;
			internal bool IsSameInvoice(int id) {
				return id == Invoice.Id;
			}
		}
		private sealed class RowIndicatorPainter {
			public RowIndicatorCustomDrawEventArgs IndicatorArgs;
			public InvoiceInsuranceForm2 OwnerForm;
			internal void DrawStatusImage(object row) {
				InvoiceInsuranceDTO invoice = row as InvoiceInsuranceDTO;
				if (invoice == null) {
					return;
				}
				// Only rows that are not Completed get the frame image; Completed rows keep the
				// grid's normal indicator drawing.
				if (invoice.JobStatus != OrderRequisitionStatus.Completed) {
					IndicatorArgs.Info.ImageIndex = -1;
					Point location = new Point();
					// Centers the frame in the indicator cell, e.g. Bounds.Y 100, height 20, frame
					// height 16 gives 100 + 10 - 8 = 102.
					location.Y = IndicatorArgs.Bounds.Y + IndicatorArgs.Bounds.Size.Height / 2 - OwnerForm.currentFrame.Size.Height / 2;
					location.X = IndicatorArgs.Bounds.X + IndicatorArgs.Bounds.Size.Width / 2 - OwnerForm.currentFrame.Size.Width / 2;
					// The default indicator is painted first so the image is drawn over it;
					// ImageIndex -1 above keeps an indicator image out of that paint.
					IndicatorArgs.Painter.DrawObject(IndicatorArgs.Info);
					IndicatorArgs.Cache.DrawImage(OwnerForm.currentFrame, location);
					// Handled tells the grid the cell is fully drawn, so it does not paint the
					// indicator again over the image.
					IndicatorArgs.Handled = true;
				}
			}
		}
		private sealed class LoadState {
			public InvoiceInsuranceForm2 OwnerForm;
			public CancellationToken CancelToken;
			internal async Task LoadAsync() {
				// Runs until the token is cancelled; a cancelled Task.Delay throws
				// OperationCanceledException, which is caught so the loop re-checks the token and
				// exits.
				while (!CancelToken.IsCancellationRequested) {
					try {
						// Collects ids of the grid's visible rows kept by DelegateCache2's
						// IsInvoiceNotCancelled filter.
						int[] activeIds = OwnerForm.invoiceGrid.GetVisibleRows().Where(DelegateCache2.Instance.IsInvoiceNotCancelled).Select(DelegateCache2.Instance.ReadInvoiceId).ToArray();
						if (activeIds.Any()) {
							NewSelectionFilter selection = new NewSelectionFilter();
							// Ids already pending are subtracted, so charges are requested only
							// for rows not yet handled.
							selection.NewIds = activeIds.Except(OwnerForm.pendingIds).ToList();
							if (selection.NewIds.Any()) {
								// Charge loading runs through InvokeOnUiThread2, because LoadAsync
								// runs on the polling loop rather than on the form's UI thread.
								OwnerForm.InvokeOnUiThread2<List<InvoiceInsuranceDTO>>(OwnerForm.LoadChargesForInvoices, OwnerForm.invoiceGrid.GetVisibleRows().Where(selection.IsInNewSelection).ToList());
							}
							if (OwnerForm.pendingIds.Any()) {
								// Select-all stays off on the charge grid while any invoice id is
								// still pending.
								OwnerForm.InvokeOnUiThread3(DisableSelectAll);
								using (OrderService orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>()) {
									using (InvoiceInsuranceService invoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>()) {
										// Job statuses of pending ids are filtered with
										// IsStatusCancelled, and their keys become the order ids
										// used for the charge lookup.
										List<int> orderIds = orderService.GetOrderJobStatus(OwnerForm.pendingIds).Where(DelegateCache2.Instance.IsStatusCancelled).Select(DelegateCache2.Instance.GetStatusKey).ToList();
										if (orderIds.Any()) {
											Dictionary<int, List<ChargeInsuranceDTO>> chargesByOrder = invoiceService.GetChargesByOrderIds(orderIds);
											OwnerForm.InvokeOnUiThread2<Dictionary<int, List<ChargeInsuranceDTO>>>(OwnerForm.UpdateChargesByOrder, chargesByOrder);
										}
									}
								}
							} else {
								OwnerForm.InvokeOnUiThread3(EnableSelectAllWhenSelected);
							}
						} else {
							OwnerForm.InvokeOnUiThread3(EnableSelectAllWhenEmpty);
						}
						// Sets the poll interval to one second; only OperationCanceledException is
						// caught, so any other exception ends the loop.
						await Task.Delay(1000, CancelToken);
					} catch (OperationCanceledException) {
					}
				}
			}
			internal void DisableSelectAll() {
				OwnerForm.chargeGrid.EnableSelectAll(false);
			}
			internal void EnableSelectAllWhenSelected() {
				OwnerForm.chargeGrid.EnableSelectAll(true);
			}
			internal void EnableSelectAllWhenEmpty() {
				OwnerForm.chargeGrid.EnableSelectAll(true);
			}
		}
		private sealed class NewSelectionFilter {
			public List<int> NewIds;
			internal bool IsInNewSelection(InvoiceInsuranceDTO invoice) {
				return NewIds.Contains(invoice.Id);
			}
		}
		private sealed class NotEqualsValueFilter {
			public string ExcludedValue;
			internal bool IsNotExcludedValue(string value) {
				return value != ExcludedValue;
			}
		}
		private sealed class InvoiceIdMatcher {
			public int InvoiceId;
			public InvoiceInsuranceForm2 OwnerForm;
			internal bool MatchesInvoice(InvoiceInsuranceDTO invoice) {
				return invoice.Id == InvoiceId;
			}
			internal bool MatchesId(int id) {
				return id == InvoiceId;
			}
		}
		private sealed class ChargeParentAssigner {
			public InvoiceInsuranceDTO Invoice;
			public InvoiceIdMatcher IdMatcher;
			internal void AssignParentAndChecksum(ChargeInsuranceDTO charge) {
				charge.Parent = Invoice;
				// The parent is assigned before the checksum is computed, so ComputeChargeChecksum
				// sees the charge already linked to its invoice.
				charge.CheckSum = IdMatcher.OwnerForm.ComputeChargeChecksum(charge);
			}
		}
		private sealed class MissingTypeFilterState {
			public MissingTypes MissingType;
			internal bool HasMissingType(InvoiceInsuranceDTO invoice) {
				return invoice.MissingType == MissingType;
			}
		}
		private sealed class InvoiceServiceHolder {
			public InvoiceInsuranceService InvoiceService;
			public List<int> OrderIds;
			internal List<InvoiceInsuranceDTO> LoadInvoices() {
				// ToList runs the query at once, so the caller gets a materialized list rather
				// than a deferred sequence.
				return InvoiceService.GetInvoicesByOrderIds(OrderIds).ToList();
			}
		}
		private sealed class InvoiceChargeMatcher {
			public InvoiceInsuranceDTO Invoice;
			internal bool HasSameId(InvoiceInsuranceDTO other) {
				return other.Id == Invoice.Id;
			}
		}
		private sealed class SelectedIdsFilter {
			public List<int> SelectedIds;
			internal bool IsSelected(InvoiceInsuranceDTO invoice) {
				return SelectedIds.Contains(invoice.Id);
			}
		}
		private sealed class IdSetFilter {
			public IEnumerable<int> Ids;
			public InvoiceInsuranceForm2 OwnerForm;
			public Predicate<InvoiceInsuranceDTO> InvoiceFilter;
			internal bool IsIncluded(InvoiceInsuranceDTO invoice) {
				// Membership is tested against Ids alone; OwnerForm and InvoiceFilter are not read
				// by this method.
				return Ids.Contains(invoice.Id);
			}
		}
		private sealed partial class InvoiceLoader {
			public InvoiceInsuranceService InvoiceService;
			public IdSetFilter Filter;
		}
	}
}
