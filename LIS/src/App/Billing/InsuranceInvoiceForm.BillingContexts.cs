/*
 * Holds small state classes for the insurance invoice form, plus the routine that turns the
 * insurance rows into invoices. Each class keeps a few id lists or DTOs together with the service
 * or filter that will use them. The caller sets the public fields first and then hands an instance
 * method to a service call or a grid filter, so each method relies on fields that are already set.
 * Several filters build their selector delegates once and keep them in DelegateCache fields.
 * CreateInvoicesAsync asks for confirmation, builds invoices on a background task, awaits
 * SendInvoicesAsync and resets both grids while a splash screen is shown.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraSplashScreen;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Billing;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
    using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.Shared.Enums.MasterFiles;
    using MIVITIX.LIS.Environment;
    using MIVITIX.LIS.ExpressBasicForm;
    using MIVITIX.LIS.Messaging;
    internal partial class InsuranceInvoiceForm : ScannerForm
    {
        private sealed partial class PhysicianOrderContext
        {
            /// <summary>
            /// This is a reference to the batch state, not a copy, so the service receives whatever
            /// ids the batch holds when ApplyPhysicianToOrders runs.
            /// </summary>
            public OrderBatchState OrderIds;
            public PhysicianService PhysicianService;

            /// <summary>
            /// Passes both id collections from OrderIds to the physician service; if OrderIds is
            /// null, this throws NullReferenceException before any service call.
            /// </summary>
            internal void ApplyPhysicianToOrders() => this.PhysicianService.AddPhysicianToOrders(OrderIds.TestOrderIds, OrderIds.PhysicianOrderIds);
        }

        /// <summary>
        /// The orders and the physicians picked for them by OnPhysicianItemClick.
        /// </summary>
        private sealed class OrderBatchState
        {
            public int[] TestOrderIds;
            public List<int> PhysicianOrderIds;
            /// <summary>
            /// UpdatePhysicians reads only TestOrderIds; PhysicianOrderIds is read by
            /// PhysicianOrderContext instead.
            /// </summary>
            public OrderService OrderService;

            /// <summary>
            /// Carries the order's physician over to all of its tests.
            /// </summary>
            internal void UpdatePhysicians() => this.OrderService.UpdatePhysicianToAllOrderTest(this.TestOrderIds);
        }

        /// <summary>
        /// The invoice ids taken out of the grid by RecalculateInsuranceItemClick.
        /// </summary>
        private sealed class IdSetFilter
        {
            public int[] Ids;

            /// <summary>
            /// Scans Ids once for each invoice, so filtering n rows against k ids costs up to n×k
            /// comparisons; a null Ids array throws.
            /// </summary>
            internal bool IsInIds(InvoiceInsuranceDTO invoice) => this.Ids.Contains(invoice.Id);
        }

        private sealed class InsuranceGroupState
        {
            public int[] InvoiceIds;
            public InsuranceGroupState()
            {
            }

            /// <summary>
            /// Compares the invoice's PatientID, not its Id, against InvoiceIds; a row passes when
            /// that patient number is in the array.
            /// </summary>
            internal bool MatchesPatient(InvoiceInsuranceDTO invoice) => this.InvoiceIds.Contains(invoice.PatientID);
        }

        private sealed class InsuranceRefreshState
        {
            public System.Collections.Generic.List<int> InvoiceIds;
            public InsuranceRefreshState()
            {
            }

            /// <summary>
            /// Matches on the invoice Id; List.Contains throws if InvoiceIds is still null.
            /// </summary>
            internal bool MatchesInvoiceId(InvoiceInsuranceDTO invoice) => this.InvoiceIds.Contains(invoice.Id);
        }

        private sealed class BillingWaiveContext
        {
            public MIVITIX.Core.BusinessLogic.Services.Billing.Charges.ChargeService ChargeService;
            public MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry.BillingOrderService BillingOrderService;
            /// <summary>
            /// Because this is a reference, the waive uses the InvoiceIds the refresh state holds
            /// when WaiveAndUpdateBilling runs, not the ones it held when this context was built.
            /// </summary>
            public InsuranceInvoiceForm.InsuranceRefreshState InvoiceFilter;
            public BillingWaiveContext()
            {
            }

            internal void WaiveAndUpdateBilling()
            {
                // The same id list feeds both calls, in this order; if the waive throws, the
                // billing status update is never reached.
                this.ChargeService.WaiveOrderCharges(InvoiceFilter.InvoiceIds);
                this.BillingOrderService.UpdateBillingStatus(InvoiceFilter.InvoiceIds);
            }
        }

        private sealed class AdditionalFeeContext
        {
            /// <summary>
            /// Both lists go straight to AddAdditionalFeeToOrder; nothing here reads or changes
            /// them.
            /// </summary>
            public System.Collections.Generic.List<int> OrderIds;
            public System.Collections.Generic.List<int> FeeIds;
            public AditionalFeeService FeeService;
            public AdditionalFeeContext()
            {
            }

            internal void AddFeeToOrders() => this.FeeService.AddAdditionalFeeToOrder(OrderIds, FeeIds);
        }

        private sealed class DiagnosisPatientContext
        {
            public System.Collections.Generic.List<int> PatientIds;
            public System.Collections.Generic.List<int> DiagnosisIds;
            public DiagnosisService DiagnosisService;
            public DiagnosisPatientContext()
            {
            }

            /// <summary>
            /// Passes the patient ids and diagnosis ids as they stand; the DiagnosisService field
            /// must be set first.
            /// </summary>
            internal void LinkDiagnosesToPatient() => this.DiagnosisService.AddDiagnosisToPatient(PatientIds, DiagnosisIds);
        }

        private sealed class InsuranceSelection
        {
            public System.Collections.Generic.List<int> InvoiceIds;
            public InsuranceSelection()
            {
            }

            internal bool MatchesInvoice(InvoiceInsuranceDTO invoice) => this.InvoiceIds.Contains(invoice.Id);
        }

        private sealed class DiagnosisContext
        {
            public System.Collections.Generic.List<int> DiagnosisIds;
            public MIVITIX.Core.BusinessLogic.Services.Billing.DiagnosisService DiagnosisService;
            public InsuranceInvoiceForm.InsuranceSelection InvoiceFilter;
            public DiagnosisContext()
            {
            }

            /// <summary>
            /// Uses the invoice ids held by the shared InsuranceSelection as the first argument, so
            /// the diagnoses follow whatever that selection holds at call time.
            /// </summary>
            internal void LinkDiagnosesToOrder() => this.DiagnosisService.AddDiagnosisToOrder(InvoiceFilter.InvoiceIds, DiagnosisIds);
        }

        private sealed class DiagnosisCopyContext
        {
            public System.Collections.Generic.List<int> PatientIds;
            public DiagnosisService DiagnosisService;
            public DiagnosisCopyContext()
            {
            }

            /// <summary>
            /// Only patient ids are given; which diagnoses are copied is decided inside the
            /// service.
            /// </summary>
            internal void CopyDiagnosesToOrders() => this.DiagnosisService.CopyDxFromPatientToOrder(PatientIds);
        }

        private sealed class CommentContext
        {
            public IEnumerable<int> InvoiceIds;
            public string LocationName;
            public LocationType LocationType;
            public OrderBillingUpdater DiagnosisLocationService;
            public CommentContext()
            {
            }

            /// <summary>
            /// InvoiceIds is passed as is, so if it is a deferred query it is enumerated by the
            /// service, not here.
            /// </summary>
            internal void UpdateDiagnosisLocations() => this.DiagnosisLocationService.ProcessRequisitionsInParallel(this.InvoiceIds, this.LocationName, this.LocationType);
        }

        private sealed class MissingInfoCheckContext
        {
            public System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO> Invoices;
            public InvoiceInsuranceService InvoiceInsuranceService;
            public MissingInfoCheckContext()
            {
            }

            /// <summary>
            /// Returns the service's result list unchanged.
            /// </summary>
            internal System.Collections.Generic.List<RequiredResultDTO> RunMissingInfoCheck() => this.InvoiceInsuranceService.CheckMissingInfo(Invoices);
        }

        private sealed class InvoiceLoadContext3
        {
            public System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO> Invoices;
            public MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderService OrderService;
            public InvoiceLoadContext3()
            {
            }

            internal void UpdateStatuses()
            {
                MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderService orderService = this.OrderService;
                BillingSystemStatus status = BillingSystemStatus.Pending;
                System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO> invoices = this.Invoices;
                // The selector is created on first use and kept in DelegateCache.InvoiceKey7, so
                // later calls reuse the same delegate.
                System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, int> selector = InsuranceInvoiceForm.DelegateCache.InvoiceKey7;
                if (selector == null)
                {
                    selector = InsuranceInvoiceForm.DelegateCache.InvoiceKey7 = new System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, int>(InsuranceInvoiceForm.DelegateCache.Instance.GetInvoiceIdentity);
                }

                // Sets billing system status to Pending for the ids picked by GetInvoiceIdentity;
                // the next line then sets order job status to Billed. An empty Invoices list sends
                // empty lists to both calls.
                orderService.UpdateBillingSystemStatus(status, invoices.Select(selector).ToList<int>());
                // This uses the same caching as above, written with ?? and kept in InvoiceKey8,
                // and picks ids with GetInvoiceNumber.
                this.OrderService.UpdateOrderJobStatus(this.Invoices.Select(InsuranceInvoiceForm.DelegateCache.InvoiceKey8 ?? (InsuranceInvoiceForm.DelegateCache.InvoiceKey8 = new System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, int>(InsuranceInvoiceForm.DelegateCache.Instance.GetInvoiceNumber))).ToList<int>(), OrderRequisitionStatus.Billed);
            }
        }

        private sealed class ChargeMatchContext
        {
            public System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO> Charges;
            public System.Collections.Generic.IEnumerable<int> InvoiceIds;
            public ChargeMatchContext()
            {
            }

            internal bool ContainsChargeId(ChargeInsuranceDTO charge)
            {
                System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO> charges = this.Charges;
                System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, int> selector = InsuranceInvoiceForm.DelegateCache.ChargeKey3;
                if (selector == null)
                {
                    selector = InsuranceInvoiceForm.DelegateCache.ChargeKey3 = new System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, int>(InsuranceInvoiceForm.DelegateCache.Instance.GetChargeRecordId);
                }

                // Projects the whole Charges list on every call, so checking m charges against n
                // stored charges takes up to m×n steps.
                return charges.Select(selector).Contains(charge.Id);
            }

            /// <summary>
            /// Matches on invoice Id; a null InvoiceIds throws.
            /// </summary>
            internal bool ContainsInvoiceId(InvoiceInsuranceDTO invoice) => this.InvoiceIds.Contains(invoice.Id);
        }

        private sealed class ChargeIdMatchContext
        {
            /// <summary>
            /// Only the Id is compared; other charge fields play no part in the match.
            /// </summary>
            public ChargeInsuranceDTO TargetCharge;
            public Func<ChargeInsuranceDTO, bool> ChargePredicate;
            public ChargeIdMatchContext()
            {
            }

            internal bool HasMatchingCharge(InvoiceInsuranceDTO invoice)
            {
                IList<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO> charges = invoice.Charges;
                Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, bool> predicate = this.ChargePredicate;
                if (predicate == null)
                {
                    // The delegate is bound to this instance and stored on first use; IsSameCharge
                    // reads TargetCharge at each call, so the cached delegate follows later
                    // changes to TargetCharge.
                    predicate = this.ChargePredicate = new System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO, bool>(this.IsSameCharge);
                }

                // Returns true when any charge on the invoice shares TargetCharge's Id; a null
                // Charges list throws.
                return charges.Any(predicate);
            }

            internal bool IsSameCharge(ChargeInsuranceDTO charge) => charge.Id == this.TargetCharge.Id;
            /// <summary>
            /// Gives the same result as IsSameCharge for any charge.
            /// </summary>
            internal bool MatchesTargetCharge(ChargeInsuranceDTO charge) => charge.Id == this.TargetCharge.Id;
        }

        private sealed class ChargeStatusContext
        {
            public ChargeService ChargeService;
            public BillingOrderService BillingOrderService;
            public System.Collections.Generic.List<int> ChargeIds;
            public System.Collections.Generic.List<int> BillingIds;
            public ChargeStatusContext()
            {
            }

            /// <summary>
            /// Every id in ChargeIds is set to Deleted in a single service call.
            /// </summary>
            internal void SetChargeStatus() => this.ChargeService.UpdateStatus(ChargeIds, BillingChargeStatus.Deleted);
            internal void BulkUpdateBilling() => this.BillingOrderService.BulkUpdateBillingStatus(BillingIds);
            /// <summary>
            /// Matches BillingIds against the invoice Id, not a charge id.
            /// </summary>
            internal bool ContainsBillingId(InvoiceInsuranceDTO invoice) => this.BillingIds.Contains(invoice.Id);
        }

        /// <summary>
        /// Only CreateInvoiceBatch runs on the thread pool; each await resumes on the form's
        /// thread, so the grid calls after it run on the UI thread.
        /// </summary>
        private async Task CreateInvoicesAsync()
        {
            // Any answer other than Yes returns before the service is created or the splash is
            // shown.
            if (MessageDialogs.ShowMessage(ResourceStrings.GetString2(408858), ReviewStage.Rejected, MessageBoxButtons.YesNo, "", this, new object[0]) != DialogResult.Yes)
            {
                return;
            }

            InsuranceInvoiceForm.InvoiceCreationContext context = new InsuranceInvoiceForm.InvoiceCreationContext();
            context.InvoiceService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices.InvoiceInsuranceService>();
            // The service is disposed when this block ends, which comes after the success message
            // and the dialog result, since both sit inside the using.
            using (context.InvoiceService)
            {
                // Shows the splash with the parent form locked while invoices are created.
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(267362), false, false, ParentFormState.Locked);
                try
                {
                    // The grid rows are copied into new lists on the UI thread before the
                    // background call reads them through the context.
                    context.InvoiceInsurances = this.invoiceInsurances.GetRows().ToList();
                    context.ChargeInsurances = this.chargeInsuranceRules.GetRows().ToList();
                    // InvoiceType gets the maximum-diagnoses-per-invoice setting, and ShouldSave
                    // is true only when the CPT code setting equals Allow; each line reads the
                    // billing settings separately.
                    context.InvoiceType = SettingsStore.GetBillingSetting().MaximumDXsAllowedPerInvoice;
                    context.ShouldSave = SettingsStore.GetBillingSetting().MoreThanOneChargeSameCPTCode == BillingSettingCPTCode.Allow;
                    // The batch result is stored in ChargeIds after the await; if the batch
                    // throws, the exception surfaces here and the finally block still runs.
                    this.ChargeIds = await Task.Run(new Func<IList<int>>(context.CreateInvoiceBatch));
                    // Collects one key per row through GetInvoiceSlotKey, with the delegate kept
                    // in InvoiceKey13, before the send and the filter below use SelectedIds.
                    context.SelectedIds = context.InvoiceInsurances.Select(InsuranceInvoiceForm.DelegateCache.InvoiceKey13 ?? (InsuranceInvoiceForm.DelegateCache.InvoiceKey13 = new System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceInsuranceDTO, int>(InsuranceInvoiceForm.DelegateCache.Instance.GetInvoiceSlotKey))).ToList();
                    await this.SendInvoicesAsync(context.SelectedIds);
                    // Filters the invoice rows with context.IsSelected after SelectedIds has been
                    // filled above.
                    this.invoiceInsurances.FilterRows(new Predicate<InvoiceInsuranceDTO>(context.IsSelected));
                    this.ScheduleFormAction();
                    this.QueueChargeLoad();
                    // The row selection and the charge grid are cleared last, after the invoice
                    // rows have been filtered.
                    this.invoiceGrid.UnSelectAllRow();
                    this.chargeGrid.Clear();
                }
                finally
                {
                    // Closes the splash on success and on failure alike.
                    SplashHelper.CloseSplash(true);
                }
                // Reached only when the try block finished without throwing; an exception skips
                // this message and the dialog result.
                MessageDialogs.ShowMessage(ResourceStrings.GetString2(340334), ReviewStage.Draft, MessageBoxButtons.OK, "", this, new object[0]);
                // Setting DialogResult on a form shown with ShowDialog closes it, so with
                // ShouldAutoSelect set the form ends with OK right after the message.
                if (this.ShouldAutoSelect)
                {
                    this.DialogResult = DialogResult.OK;
                }
            }
        }
    }
}
