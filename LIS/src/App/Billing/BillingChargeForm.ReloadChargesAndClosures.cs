/*
 * Reloads the charges shown in the billing grid and holds small nested helper classes whose fields
 * the caller fills in before calling their single method. OnReloadChargesClick reads the grid row
 * ids, loads invoices for those ids on a background thread, copies each invoice's charges onto the
 * grid row with the same Id, and then hands the rows to LoadChargesFromInvoices. The other helpers
 * either act as predicates for list and grid filtering or forward a stored selection (order,
 * charge, fee or client ids) to one billing, charge, diagnosis or client service call. Several
 * scopes share one ChargeSelectionScope through their Selection field, so a single selection can
 * feed several steps.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
namespace App.Billing
{
    partial class BillingChargeForm : ScannerForm
    {
        /// <summary>
        /// The handler is async void because it is a UI event. The code after the await updates
        /// grid rows and the splash, so it depends on resuming on the UI thread.
        /// </summary>
        private async void OnReloadChargesClick(object sender, EventArgs e)
        {
            // The parent form stays locked while the splash is shown, which keeps the grid
            // unchanged until the reload finishes at the CloseSplash call.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            InvoiceLoader invoiceLoader = new InvoiceLoader();
            invoiceLoader.InvoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceClientService>();
            // The using block disposes the invoice service when the block exits. The service must
            // stay open through LoadInvoices.
            using (invoiceLoader.InvoiceService)
            {
                // The ids are read from the grid on the UI thread before Task.Run, so the
                // background work only uses this copied list.
                invoiceLoader.OrderIds = invoiceSource.GetRowIds().ToList();
                var invoices = await Task.Run(() => invoiceLoader.LoadInvoices());
                var patients = invoiceSource.GetRows().ToList();
                foreach (var patient in patients)
                {
                    // A new filter is created for each row because the Find predicate compares
                    // against the TargetInvoice field.
                    var sameInvoice = new SameInvoiceFilter();
                    sameInvoice.TargetInvoice = patient;
                    var invoice = invoices.Find(sameInvoice.IsSameInvoice);
                    var charges = invoice.Charges;
                    // The grid row object itself is changed. For example, the row with Id 42
                    // receives the Charges of the loaded invoice with Id 42, and
                    // LoadChargesFromInvoices then sees the fresh charges.
                    patient.Charges = charges;
                }
                LoadChargesFromInvoices(patients);
                SplashHelper.CloseSplash(true);
            }
        }

        private sealed partial class InvoiceSelectionContext
        {
            public List<int> OrderIds;

            /// <summary>
            /// Returns true when the patient row's Id appears in OrderIds. Grid row Ids are
            /// compared directly with order ids.
            /// </summary>
            internal bool IsPatientSelected(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO patient)
            {
                return OrderIds.Contains(patient.Id);
            }
        }
        /// <summary>
        /// Only carries SelectedIds for AdditionalFeeContext.GetSelectedAdditionalFees.
        /// </summary>
        private sealed class InvoiceFeeBatch
        {
            public List<int> SelectedIds;

            public InvoiceFeeBatch()
            {
            }
        }
        private sealed class AdditionalFeeContext
        {
            public AditionalFeeService AdditionalFeeService;
            public BillingChargeForm.InvoiceFeeBatch SelectedIdsScope;

            public AdditionalFeeContext()
            {
            }

            /// <summary>
            /// Fetches every fee entity and keeps those whose Id is in SelectedIds. The result
            /// follows the service's order, and duplicate ids do not repeat fees: SelectedIds [3,
            /// 3, 7] yields fees 3 and 7.
            /// </summary>
            internal BillingAditionalFee[] GetSelectedAdditionalFees()
            {
                var fees = AdditionalFeeService.GetAllEntities();
                return fees.Where(fee => SelectedIdsScope.SelectedIds.Contains(fee.Id)).ToArray();
            }
        }
        private sealed class AdditionalFeeApplyScope
        {
            public BillingAditionalFee[] AdditionalFees;
            public System.Collections.Generic.IEnumerable<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO> Patients;
            public InvoiceClientService InvoiceClientService;

            public AdditionalFeeApplyScope()
            {
            }

            /// <summary>
            /// All patients and all fees go to the service in one call.
            /// </summary>
            internal void ApplyAdditionalFees()
            {
                InvoiceClientService.AddAdditionalFeeCharge(Patients, AdditionalFees);
            }
        }
        /// <summary>
        /// ChargeIds and Charges describe the same chosen charges in two forms. PerDiemPatientIds
        /// is only used by IsPerDiemPatient.
        /// </summary>
        private sealed class ChargeSelectionScope
        {
            public List<int> ChargeIds;
            public List<ChargeClientPatientDTO> Charges;
            public List<int> PerDiemPatientIds;

            public ChargeSelectionScope()
            {
            }

            internal bool IsPerDiemPatient(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO patient)
            {
                return PerDiemPatientIds.Contains(patient.Id);
            }
        }
        private sealed class PerDiemPostScope
        {
            public PerDiemService PerDiemService;
            public BillingChargeForm.ChargeSelectionScope Selection;

            public PerDiemPostScope()
            {
            }

            internal void AddToPerDiem()
            {
                PerDiemService.AddToPerDiem(Selection.Charges);
            }
        }
        private sealed class PerDiemUpdateScope
        {
            public InvoiceChargeServices InvoiceChargeService;
            public BillingChargeForm.ChargeSelectionScope Selection;

            public PerDiemUpdateScope()
            {
            }

            internal void SetChargePerDiem()
            {
                // Each charge is projected to an int through the cached ReadChargeLisId delegate.
                // The Select is lazy, so the charges are read when the service enumerates it.
                InvoiceChargeService.SetChargePerdiem(Selection.Charges.Select<ChargeClientPatientDTO, int>(DelegateCache.Instance.ReadChargeLisId));
            }
        }
        private sealed class BillingStatusScope
        {
            public BillingOrderService BillingOrderService;
            public BillingChargeForm.ChargeSelectionScope Selection;

            public BillingStatusScope()
            {
            }

            internal void UpdateChargeBillingStatus()
            {
                BillingOrderService.UpdateBillingStatus(Selection.ChargeIds);
            }
        }
        private sealed class ChargeStatusScope
        {
            public ChargeService ChargeService;
            public System.Collections.Generic.List<int> ChargeIds;
            public BillingOrderService BillingOrderService;
            public System.Collections.Generic.List<int> OrderIds;

            public ChargeStatusScope()
            {
            }

            /// <summary>
            /// Every charge in ChargeIds is set to Revised.
            /// </summary>
            internal void SetChargesStatus()
            {
                ChargeService.UpdateStatus(ChargeIds, BillingChargeStatus.Revised);
            }

            /// <summary>
            /// Kept separate from SetChargesStatus so the caller decides whether the order status
            /// is recomputed after the charge status change.
            /// </summary>
            internal void UpdateOrderBillingStatus()
            {
                BillingOrderService.UpdateBillingStatus(OrderIds);
            }

            internal bool IsOrderSelected(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO patient)
            {
                return OrderIds.Contains(patient.Id);
            }
        }
        private sealed class ClearSelectionContext
        {
            public InvoiceClientService InvoiceClientService;
            public System.Collections.Generic.List<int> OrderIds;
            public List<ChargeClientPatientDTO> Charges;

            public ClearSelectionContext()
            {
            }

            /// <summary>
            /// Sends the order ids and the charge DTOs together in one service call.
            /// </summary>
            internal void UpdateOrderCharges()
            {
                InvoiceClientService.UpdateOrderCharges(OrderIds, Charges);
            }
        }

        /// <summary>
        /// Loads the invoices of the given orders through the invoice service.
        /// </summary>
        private sealed class InvoiceLoader
        {
            public InvoiceClientService InvoiceService;
            public List<int> OrderIds;

            /// <summary>
            /// ToList forces the query to run inside Task.Run while the service is still open,
            /// rather than later on the UI thread after disposal.
            /// </summary>
            internal List<InvoiceClientPatientDTO> LoadInvoices()
            {
                return InvoiceService.GetInvoicesByOrderIds(OrderIds).ToList();
            }
        }

        /// <summary>
        /// Matches a loaded invoice to the grid row of the same order (LISDTO Id).
        /// </summary>
        private sealed class SameInvoiceFilter
        {
            public InvoiceClientPatientDTO TargetInvoice;

            internal bool IsSameInvoice(InvoiceClientPatientDTO invoice)
            {
                // Matching uses Id only, so a freshly loaded DTO matches the grid row object even
                // though they are different instances.
                return invoice.Id == TargetInvoice.Id;
            }
        }

        /// <summary>
        /// Keeps the grid selection in line with the billable invoices chosen by
        /// TakeSelectedInvoices.
        /// </summary>
        private sealed class FilterClosure
        {
            public BillingChargeForm Owner;
            public IEnumerable<int> ExcludedIds;

            internal void AddSelectedInvoice(InvoiceClientPatientDTO invoice)
            {
                // Selects the grid row by Id through invoiceSource.
                Owner.invoiceSource.SelectRows(new[] { invoice.Id });
            }

            internal bool IsNotExcluded(InvoiceClientPatientDTO invoice)
            {
                // Contains is evaluated on ExcludedIds at each call, so a lazy sequence is
                // re-enumerated for every invoice tested.
                return !ExcludedIds.Contains(invoice.Id);
            }

            internal void RemoveSelectedInvoice(InvoiceClientPatientDTO invoice)
            {
                var view = Owner.invoiceSource.GetGridView();
                // Scans every row handle and unselects rows holding this exact object. A different
                // instance with the same Id is not unselected, and the cost grows with RowCount.
                for (int rowHandle = 0; rowHandle < view.RowCount; rowHandle++)
                {
                    if (ReferenceEquals(view.GetRow(rowHandle), invoice))
                        view.UnselectRow(rowHandle);
                }
            }
        }

        /// <summary>
        /// The orders whose charges are waived; IsInOrderIds picks their rows for removal.
        /// </summary>
        private sealed class WaivableOrderFilter
        {
            public List<int> OrderIds;

            internal bool IsInOrderIds(InvoiceClientPatientDTO invoice)
            {
                return OrderIds.Contains(invoice.Id);
            }
        }

        private sealed class ChargeWaiver
        {
            public WaivableOrderFilter Filter;
            public ChargeService ChargeService;
            public BillingOrderService BillingOrderService;

            /// <summary>
            /// Waives the charges of the orders, then recomputes their billing status.
            /// </summary>
            internal void WaiveAndUpdate()
            {
                ChargeService.WaiveOrderCharges(Filter.OrderIds);
                // Both calls use the same Filter.OrderIds list that IsInOrderIds tests, so the
                // rows picked for removal are exactly the orders waived.
                BillingOrderService.UpdateBillingStatus(Filter.OrderIds);
            }
        }

        private sealed class DiagnosisOrderContext
        {
            public List<int> OrderIds;
            public List<int> DiagnosisIds;
            public DiagnosisService DiagnosisService;

            internal void AddDiagnosesToOrders()
            {
                // The whole list of diagnosis ids is passed with the whole list of order ids in
                // one call.
                DiagnosisService.AddDiagnosisToOrder(OrderIds, DiagnosisIds);
            }
        }

        /// <summary>
        /// One internal comment added to every client in OrderIds (client ids, despite the name).
        /// </summary>
        private sealed class InternalCommentAdder
        {
            public string Comment;
            public List<int> OrderIds;
            public ClientService ClientService;

            internal void AddComment()
            {
                // The comment is recorded with the BillingWindow location and the signed-in user's
                // id.
                ClientService.AddInternalComment(Comment, OrderIds, LocationType.BillingWindow, UserAuthenticator.CurrentUserId);
            }
        }

        /// <summary>
        /// The patients of the selected invoices, for the address workflow.
        /// </summary>
        private sealed class PatientFilter
        {
            public int[] PatientIds;

            internal bool IsPatientIncluded(InvoiceClientPatientDTO invoice)
            {
                // Matches on PatientID rather than the row Id, so every invoice of an included
                // patient passes.
                return PatientIds.Contains(invoice.PatientID);
            }
        }

        /// <summary>
        /// Grouping key over one client id; equal when the ids are equal.
        /// </summary>
        private sealed class ClientKey<T>
        {
            public T ClientId { get; }

            public ClientKey(T clientId)
            {
                ClientId = clientId;
            }

            public override bool Equals(object obj)
            {
                // Returns false for any object that is not a ClientKey<T>.
                // EqualityComparer<T>.Default also treats two null ids as equal, so new
                // ClientKey<int>(5) equals another ClientKey<int>(5).
                return obj is ClientKey<T> other && EqualityComparer<T>.Default.Equals(ClientId, other.ClientId);
            }

            public override int GetHashCode()
            {
                // Hashes only ClientId to stay consistent with Equals, which lets instances work
                // as dictionary or GroupBy keys.
                return EqualityComparer<T>.Default.GetHashCode(ClientId);
            }
        }
    }
}
