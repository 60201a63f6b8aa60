/*
 * Small holder classes that each carry the form, id lists or a service into one method, so that
 * work can be passed around as a delegate and run later. Their methods load invoices from the
 * billing services by order id or invoice id, test invoices or charges against stored ids, queue
 * the results as jobs on the form, filter or refresh the form's invoice list and grids, and run
 * batch updates such as waiving charges or adding travel fees, diagnoses and location comments.
 * Some holders read another holder's fields when they run, so the shared holder must be filled
 * first. Several keep a predicate field that is filled with their own method on first use and
 * reused after that.
 */
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class InvoiceBatchForm : ScannerForm
    {
        private sealed partial class NonRequisitionInvoiceQuery
        {
            /// <summary>
            /// Reads Context.OrderIds when the method runs and copies the service result into a new
            /// list.
            /// </summary>
            internal List<InvoiceClientPatientDTO> LoadInvoices()
            {
                return PatientResponsabilityService.GetInvoiceByOrders(Context.OrderIds).ToList();
            }
        }

        /// <summary>
        /// Invoices must be assigned before Update runs, because the stored list is passed as is to
        /// the form's QueueOrderJobs.
        /// </summary>
        private sealed class InvoiceListUpdater
        {
            public InvoiceBatchForm View;
            public List<InvoiceClientPatientDTO> Invoices;

            internal void Update()
            {
                View.QueueOrderJobs(Invoices);
            }
        }

        private sealed class InvoiceLoadContext
        {
            public IEnumerable<int> OrderIds;
            public InvoicePatientService PatientService;

            /// <summary>
            /// The service result is returned without copying. OrderIds is passed as given, so a
            /// lazy sequence is only evaluated when the service enumerates it.
            /// </summary>
            internal IEnumerable<InvoiceClientPatientDTO> LoadInvoicesByOrderIds()
            {
                return PatientService.GetInvoicesByOrderIds(OrderIds);
            }
        }

        private sealed class ClientPatientMatcher
        {
            public InvoiceClientPatientDTO Patient;

            /// <summary>
            /// Compares by Id only, so any invoice object with the same Id as Patient matches, not
            /// just the same instance.
            /// </summary>
            internal bool MatchesPatient(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id == Patient.Id;
            }
        }

        private sealed class IdMatcher
        {
            public int Id;

            internal bool MatchesId(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id == Id;
            }
        }

        private sealed class ParentAssigner
        {
            public InvoiceClientPatientDTO Parent;

            /// <summary>
            /// Every charge passed in gets the same Parent reference, so later changes to that
            /// invoice object are seen through each charge.
            /// </summary>
            internal void AssignParent(ChargeClientPatientDTO charge)
            {
                charge.Parent = Parent;
            }
        }

        private sealed class InvoiceCollectionClosure
        {
            public InvoiceBatchForm View;
            public IEnumerable<InvoiceClientPatientDTO> Invoices;
            public Func<InvoiceClientPatientDTO, bool> Predicate;

            internal void ApplyUnselectedFilter()
            {
                // If a caller set Predicate beforehand, that predicate is used. Otherwise
                // IsUnselected is stored on the first call and reused. The filtered rows are
                // copied to a list before queueing.
                View.QueueOrderJobs(Invoices.Where(Predicate ?? (Predicate = IsUnselected)).ToList());
            }

            internal bool IsUnselected(InvoiceClientPatientDTO invoice)
            {
                // An invoice passes only if its Id is not in the form's selectedIds and its
                // JobStatus string differs from the string form of Canceled. For example, Id 7
                // with selectedIds {3} and a non-canceled status passes, while Id 3 does not.
                return !View.selectedIds.Contains(invoice.Id) && invoice.JobStatus != EnumHelper.ValueToString(OrderRequisitionStatus.Canceled, true);
            }
        }

        private sealed class IdInvoiceLoader
        {
            public IEnumerable<int> Ids;
            public InvoicePatientService PatientService;

            internal List<InvoiceClientPatientDTO> LoadInvoices()
            {
                // Ids is copied to a list before the call, so the service gets a fixed snapshot of
                // the ids.
                return PatientService.GetInvoicesByOrderIds(Ids.ToList()).ToList();
            }
        }

        private sealed class IdsInvoiceLoader
        {
            public int[] Ids;
            /// <summary>
            /// Only the service is taken from Context, so Context and its PatientService must be
            /// set before LoadInvoices runs. The ids come from this class.
            /// </summary>
            public IdInvoiceLoader Context;

            internal List<InvoiceClientPatientDTO> LoadInvoices()
            {
                return Context.PatientService.GetInvoicesByIDS(Ids).ToList();
            }
        }

        private sealed class ChargeItemContext
        {
            public InvoiceClientPatientDTO Patient;

            internal bool MatchesPatient(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id == Patient.Id;
            }
        }

        private sealed class PatientInvoiceContext
        {
            public int[] SelectedIds;
            public int[] AllIds;
            public InvoiceBatchForm View;

            internal bool IsSelectedClient(InvoiceClientPatientDTO invoice)
            {
                // The two selection checks split the same selected ids by the
                // PatientResponsability flag. For example, Id 5 in SelectedIds with the flag false
                // is a selected client and not a selected patient.
                return !invoice.PatientResponsability && SelectedIds.Contains(invoice.Id);
            }

            internal bool IsSelectedPatient(InvoiceClientPatientDTO invoice)
            {
                return invoice.PatientResponsability && SelectedIds.Contains(invoice.Id);
            }

            internal bool IsInAllIds(InvoiceClientPatientDTO invoice)
            {
                return AllIds.Contains(invoice.Id);
            }

            internal void ResetSelection()
            {
                // Clears the row selection first and then empties the charge grid, so no charges
                // stay visible for rows that are no longer selected.
                View.invoiceGrid.UnSelectAllRow();
                View.chargeGrid.Clear();
            }
        }

        private sealed class InvoiceAssignmentContext
        {
            public InvoicePatientService PatientService;
            public PatientInvoiceContext Context;

            internal List<InvoiceClientPatientDTO> LoadInvoicesByOrderIds()
            {
                return PatientService.GetInvoicesByOrderIds(Context.SelectedIds).ToList();
            }
        }

        private sealed class ChargeContext
        {
            public bool IsFiltered;
            public InvoiceBatchForm View;
            public int[] Ids;
            public Predicate<InvoiceClientPatientDTO> Predicate;

            /// <summary>
            /// When IsFiltered is true, Ids is rebuilt from the rows now in the invoice list before
            /// filtering. Otherwise the Ids already assigned are used. Predicate is cached in the
            /// same way as the other holders.
            /// </summary>
            internal void Apply()
            {
                if (IsFiltered)
                {
                    IEnumerable<InvoiceClientPatientDTO> selected = View.invoiceList.GetRows();
                    // The projection delegate comes from a shared static cache and is created on
                    // first use.
                    Ids = selected.Select(DelegateCache.InvoiceStatusCode ?? (DelegateCache.InvoiceStatusCode = DelegateCache.Instance.GetInvoiceIdSecond)).ToArray();
                }
                View.invoiceList.FilterRows(Predicate ?? (Predicate = MatchesInvoiceId));
            }

            internal bool MatchesInvoiceId(InvoiceClientPatientDTO invoice)
            {
                // Checks InvoiceId, not Id, unlike the other id matchers here.
                return Ids.Contains(invoice.InvoiceId);
            }
        }

        private sealed class InvoiceIdsLoader
        {
            public InvoicePatientService PatientService;
            public ChargeContext Context;

            internal List<InvoiceClientPatientDTO> LoadInvoices()
            {
                // Context.Ids is read when this runs, so calling it after ChargeContext.Apply uses
                // the ids Apply took from the rows.
                return PatientService.GetInvoicesByIDS(Context.Ids).ToList();
            }
        }

        private sealed class InvoiceRefresher
        {
            public List<InvoiceClientPatientDTO> Invoices;
            public InvoiceIdsLoader Loader;

            internal void Refresh()
            {
                // New rows are appended to the list and then every row selection is cleared.
                Loader.Context.View.invoiceList.AddRange(Invoices);
                Loader.Context.View.invoiceGrid.UnSelectAllRow();
            }
        }

        private sealed class ChargeSelectionContext
        {
            public List<int> Ids;

            internal bool IsIdSelected(InvoiceClientPatientDTO invoice)
            {
                return Ids.Contains(invoice.Id);
            }
        }

        private sealed class ChargeRefreshContext
        {
            public ChargeService ChargeService;
            public BillingOrderService BillingOrderService;
            public ChargeSelectionContext Selection;

            internal void Waive()
            {
                // Both calls take the same Selection.Ids list. The billing status update runs
                // second.
                ChargeService.WaiveOrderCharges(Selection.Ids);
                BillingOrderService.UpdateBillingStatus(Selection.Ids);
            }
        }

        private sealed class TravelFeeAdder
        {
            public List<int> Ids;
            public List<M2MBillingTravelFeeOrderDTO> TravelFees;
            public TravelFeeService TravelFeeService;

            internal void AddFees()
            {
                // All fees in TravelFees are passed with all order ids in a single service call.
                TravelFeeService.AddTravelFeeToOrder(Ids, TravelFees);
            }
        }

        private sealed class DiagnosisAdder
        {
            public List<int> PatientIds;
            public List<int> DiagnosisIds;
            public DiagnosisService DiagnosisService;

            internal void AddDiagnoses()
            {
                // Patient and diagnosis id lists are handed to the service together in one call.
                DiagnosisService.AddDiagnosisToPatient(PatientIds, DiagnosisIds);
            }
        }

        private sealed class ChargeIdFilter
        {
            public IEnumerable<ChargeClientPatientDTO> Charges;
            public int[] Ids;

            internal bool ContainsChargeId(ChargeClientPatientDTO charge)
            {
                // Projects the whole Charges sequence again on each call, so testing many charges
                // costs one pass over Charges per charge.
                return Charges.Select(DelegateCache.ChargeTypeCode ?? (DelegateCache.ChargeTypeCode = DelegateCache.Instance.GetLisIdCharge)).Contains(charge.Id);
            }

            internal bool IsInIds(InvoiceClientPatientDTO invoice)
            {
                return Ids.Contains(invoice.Id);
            }
        }

        private sealed class ChargeMatcher
        {
            public ChargeClientPatientDTO Charge;
            public Func<ChargeClientPatientDTO, bool> Predicate;

            internal bool HasMatchingCharge(InvoiceClientPatientDTO invoice)
            {
                // True if any charge on the invoice has the stored Charge's Id. The MatchesCharge
                // delegate is cached in Predicate on first use.
                return invoice.Charges.Any(Predicate ?? (Predicate = MatchesCharge));
            }

            internal bool MatchesCharge(ChargeClientPatientDTO charge)
            {
                return charge.Id == Charge.Id;
            }

            /// <summary>
            /// Applies the same Id test as MatchesCharge, as a separate method.
            /// </summary>
            internal bool IsSameCharge(ChargeClientPatientDTO charge)
            {
                return charge.Id == Charge.Id;
            }
        }

        private sealed class ClientFilterContext
        {
            public int[] Ids;

            internal bool IsInIds(InvoiceClientPatientDTO invoice)
            {
                return Ids.Contains(invoice.Id);
            }
        }

        private sealed class CommentContext
        {
            public IEnumerable<int> Ids;
            public string LocationName;
            public LocationType Type;
            public OrderBillingUpdater Service;

            internal void Update()
            {
                // Hands all ids, the location name and the location type to the updater in a
                // single call.
                Service.ProcessRequisitionsInParallel(Ids, LocationName, Type);
            }
        }
    }
}
