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
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
namespace App.Billing
{
    partial class BillingChargeForm : ScannerForm
    {
        /// <summary>
        /// async void is the event-handler form; an exception here is not returned to the caller.
        /// </summary>
        private async void OnReloadChargesClick(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            InvoiceLoader invoiceLoader = new InvoiceLoader();
            invoiceLoader.InvoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceClientService>();
            // The service is disposed when this block exits, which comes after the awaited load,
            // so it stays open for the whole background call.
            using (invoiceLoader.InvoiceService)
            {
                // The id list is copied into a List before the background load, so a selection
                // change while Task.Run is in flight does not alter which orders are requested.
                invoiceLoader.OrderIds = invoiceSource.GetRowIds().ToList();
                var invoices = await Task.Run(() => invoiceLoader.LoadInvoices());
                var patients = invoiceSource.GetRows().ToList();
                foreach (var patient in patients)
                {
                    var sameInvoice = new SameInvoiceFilter();
                    sameInvoice.TargetInvoice = patient;
                    // Find returns null when no loaded invoice matches this patient, so the next
                    // line assumes every selected order came back from LoadInvoices.
                    var invoice = invoices.Find(sameInvoice.IsSameInvoice);
                    var charges = invoice.Charges;
                    patient.Charges = charges;
                }
                LoadChargesFromInvoices((IEnumerable<InvoiceClientPatientDTO>)patients);
                // The splash is closed only on the normal path; an exception thrown inside the
                // block skips this call.
                SplashHelper.CloseSplash(true);
            }
        }

        private sealed partial class InvoiceSelectionContext
        {
            internal bool IsPatientSelected(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO patient)
            {
                // A patient counts as selected when its LISDTO Id appears in OrderIds.
                return OrderIds.Contains(((MIVITIX.Core.DataTransferObjects.LISDTO)patient).Id);
            }
        }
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

            internal BillingAditionalFee[] GetSelectedAdditionalFees()
            {
                var fees = AdditionalFeeService.GetAllEntities();
                // Keeps only the fees whose Id is in the batch's selected ids; ids with no
                // matching fee are ignored, and an empty id list gives an empty array.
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

            internal void ApplyAdditionalFees()
            {
                InvoiceClientService.AddAdditionalFeeCharge(Patients, (System.Collections.Generic.IEnumerable<BillingAditionalFee>)AdditionalFees);
            }
        }
        private sealed class ChargeSelectionScope
        {
            public List<int> ChargeIds;
            public List<ChargeClientPatientDTO> Charges;
            public List<int> PerDiemPatientIds;

            public ChargeSelectionScope()
            {
            }

            /// <summary>
            /// Membership is tested by the LISDTO Id, so a patient counts as per diem only when its
            /// Id is in PerDiemPatientIds.
            /// </summary>
            internal bool IsPerDiemPatient(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO patient)
            {
                return PerDiemPatientIds.Contains(((MIVITIX.Core.DataTransferObjects.LISDTO)patient).Id);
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
                PerDiemService.AddToPerDiem((System.Collections.Generic.IList<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO>)Selection.Charges);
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
                // Charges are passed to the service as the ids read by ReadChargeLisId, not as the
                // DTOs themselves.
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
                // The ids passed here are ChargeIds, whereas ChargeStatusScope passes OrderIds to
                // the same UpdateBillingStatus call.
                BillingOrderService.UpdateBillingStatus((System.Collections.Generic.IEnumerable<int>)Selection.ChargeIds);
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

            internal void SetChargesStatus()
            {
                // Every charge in ChargeIds is moved to Revised in one call.
                ChargeService.UpdateStatus((System.Collections.Generic.IEnumerable<int>)ChargeIds, BillingChargeStatus.Revised);
            }

            internal void UpdateOrderBillingStatus()
            {
                BillingOrderService.UpdateBillingStatus((System.Collections.Generic.IEnumerable<int>)OrderIds);
            }

            internal bool IsOrderSelected(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO patient)
            {
                return OrderIds.Contains(((MIVITIX.Core.DataTransferObjects.LISDTO)patient).Id);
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

            internal void UpdateOrderCharges()
            {
                InvoiceClientService.UpdateOrderCharges(OrderIds, Charges);
            }
        }
    }
}
