/*
 * Handles four actions on the insurance-invoice grid: billing, removing rows, adding diagnoses and
 * waiving charges. Each handler first snapshots the current rows or their ids from
 * invoiceInsurances, and later steps use that captured set. Slow steps run under a splash screen.
 * Service work is pushed to Task.Run through small context objects that carry the ids and
 * services, and each service is disposed once its awaited work ends. Afterwards the handlers
 * reload, filter, save or reprocess the affected invoices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.LIS.Environment;
using LIS.Express.ViewModels;


namespace App.Billing
{
    internal partial class InvoiceInsuranceForm : ScannerForm
    {
        private async void OnBillInsurances(object sender, EventArgs e)
        {
            InvoiceInsuranceForm c = this;
            // The rows are copied to a list before the billing form opens, so the reload below
            // uses the same invoices that were passed to it.
            List<InvoiceInsuranceDTO> items = c.invoiceInsurances.GetRows().ToList();
            SplashHelper.ShowSplashForm(c, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            using (InsuranceBillingForm billingForm = await InsuranceBillingForm.CreateAsync(items))
            {
                // The splash is closed before the modal dialog appears and reopened only for the
                // reload. The dialog's result is not checked, so the reload runs however the
                // dialog was closed.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(billingForm, c);
                SplashHelper.ShowSplashForm(c, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
                // Reloads by the ids of the rows captured at the start, so only the billed set is
                // refreshed.
                await c.LoadInvoiceInsurancesAsync(items.Select(DelegateCache.Instance.GetInvoiceInsuranceId), false, true);
                SplashHelper.CloseSplash(true);
            }
        }

        private async void OnRemoveSelected(object sender, EventArgs e)
        {
            InvoiceInsuranceForm c = this;
            IdArrayFilter c2 = new IdArrayFilter();
            SplashHelper.ShowSplashForm(c, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // The ids are taken before FilterRows runs, so the reprocessing below still targets
            // every row that was in the grid when the action started.
            c2.ids = c.invoiceInsurances.GetRowIds().ToArray();
            c.invoiceInsurances.FilterRows(c2.ContainsId);
            c.ReloadAll();
            c.RefreshAll();
            await c.ReprocessInvoicesAsync(c2.ids);
            SplashHelper.CloseSplash(true);
        }

        private async void OnAddDiagnosis(object sender, EventArgs e)
        {
            InvoiceInsuranceForm c = this;
            DiagnosisAddContext c3 = new DiagnosisAddContext();
            // The order ids are captured before the search dialog opens. They are later passed to
            // SaveAllInvoicesAsync.
            c3.BatchOrderIds = c.invoiceInsurances.GetRowIds().ToList();
            using (RelationSearchForm c4 = new RelationSearchForm())
            {
                // The dialog starts with no preselected diagnoses. c5 is obtained before the
                // dialog is shown, and its selected ids are read only after OK.
                IRelationDiagram c5 = c4.ShowSearchDialog<DiagnosisControlDTO, DiagnosisGlassDTO, BillingDiagnosisForm>(Enumerable.Empty<int>(), ResourceStrings.GetString2(340082), DelegateCache.Instance.ApplyGlassSecondaryOrder, false);
                if (WinFormsHelpers.ShowDialogTracked(c4, c) == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(c, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(321208), false, true, ParentFormState.Unlocked);
                    c3.BatchDiagnosisCodes = c5.GetSelectedIds().ToList();
                    c3.BatchDiagnosisManager = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisService>();
                    // The save runs inside this using block, so the diagnosis service is disposed
                    // only after both the add and the save finish. Cancelling the search skips all
                    // of this.
                    using (c3.BatchDiagnosisManager)
                    {
                        await Task.Run(c3.AddDiagnosisToOrder);
                        SplashHelper.CloseSplash(true);
                        SplashHelper.ShowSplashForm(c, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(412234), false, true, ParentFormState.Unlocked);
                        await c.SaveAllInvoicesAsync(c3.BatchOrderIds);
                        SplashHelper.CloseSplash(true);
                    }
                }
            }
        }

        private async void OnWaiveCharges(object sender, EventArgs e)
        {
            InvoiceInsuranceForm c = this;
            {
                InvoiceIdFilter c2 = new InvoiceIdFilter();
                SplashHelper.ShowSplashForm(c, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409209), false, false, ParentFormState.Unlocked);
                // Each row contributes the value from GetInvoiceLisIdentifier. This one list
                // drives the waive, the status update, the row filter and the reprocessing.
                c2.InvoiceIds = c.invoiceInsurances.GetRows().Select(DelegateCache.Instance.GetInvoiceLisIdentifier).ToList();
                ChargeWaiveContext c3 = new ChargeWaiveContext();
                c3.FilterContext = c2;
                c3.ChargeManager = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>();
                using (c3.ChargeManager)
                {
                    c3.BillingOrderManager = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>();
                    using (c3.BillingOrderManager)
                    {
                        // Both services stay alive until the background work completes, because
                        // the using blocks close only after the await returns.
                        await Task.Run(c3.WaiveAndUpdateBilling);
                    }
                }
                c3 = null;
                // Rows are matched by comparing each row's Id against the list built above.
                c.invoiceInsurances.FilterRows(c2.InvoiceIdInList);
                await c.ReprocessInvoicesAsync(c2.InvoiceIds);
                SplashHelper.CloseSplash(true);
            }
        }

        private sealed partial class DiagnosisAddContext
        {
            /// <summary>
            /// Row ids taken from the grid before the search dialog opens, and later passed to
            /// SaveAllInvoicesAsync.
            /// </summary>
            public List<int> BatchOrderIds;
            public List<int> BatchDiagnosisCodes;
            public DiagnosisService BatchDiagnosisManager;
        }

        /// <summary>
        /// The invoices whose charges are waived; InvoiceIdInList picks their rows for removal.
        /// </summary>
        private sealed class InvoiceIdFilter
        {
            public List<int> InvoiceIds;

            internal bool InvoiceIdInList(InvoiceInsuranceDTO invoice)
            {
                return InvoiceIds.Contains(invoice.Id);
            }
        }

        /// <summary>
        /// Carries the filter and both services into the Task.Run delegate. All three fields must
        /// be set before WaiveAndUpdateBilling runs.
        /// </summary>
        private sealed class ChargeWaiveContext
        {
            public InvoiceIdFilter FilterContext;
            public ChargeService ChargeManager;
            public BillingOrderService BillingOrderManager;

            /// <summary>
            /// Waives the charges of the orders, then recomputes their billing status.
            /// </summary>
            internal void WaiveAndUpdateBilling()
            {
                ChargeManager.WaiveOrderCharges(FilterContext.InvoiceIds);
                // This runs after the waive, on the same id list, so the status is computed once
                // the charges are waived.
                BillingOrderManager.UpdateBillingStatus(FilterContext.InvoiceIds);
            }
        }
    }
}
