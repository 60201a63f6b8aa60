/*
 * Applies pending charges by creating invoices for the grid's patients, and checks the grid's
 * invoices for missing required results. Both actions run their slow work on a background task
 * behind a splash screen that locks the form. ApplyChargesAsync collects charges, waives
 * zero-priced rule charges, creates the invoices, updates charge order, and then filters and
 * refreshes the grids. The two nested state classes each hold the inputs for one service call that
 * adds travel fees or diagnoses to invoices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class InvoiceForm3 : ScannerForm
    {
        private sealed class AddTravelFeesState
        {
            public List<int> InvoiceIds;
            public List<M2MBillingTravelFeeOrderDTO> TravelFeeOrders;

            internal void AddTravelFeesToOrder()
            {
                // The service is created and disposed inside each call, so every call gets its own
                // instance and releases it on return.
                using (var travelFeeService =
                    GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TravelFeeService>())
                {
                    travelFeeService.AddTravelFeeToOrder(InvoiceIds, TravelFeeOrders);
                }
            }
        }

        /// <summary>
        /// Unlike AddTravelFeesState, the DiagnosisService comes from the caller, who must set it
        /// before AddDiagnosesToPatient runs; this class never disposes it.
        /// </summary>
        private sealed class AddDiagnosesState
        {
            public List<int> InvoiceIds;
            public List<int> DiagnosisIds;
            public DiagnosisService DiagnosisService;

            internal void AddDiagnosesToPatient()
            {
                DiagnosisService.AddDiagnosisToPatient(InvoiceIds, DiagnosisIds);
            }
        }

        private async Task ApplyChargesAsync(List<InvoiceClientPatientDTO> patients)
        {
            var creator = new InvoiceCreator();
            creator.invoices = patients;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(267362), false, false, ParentFormState.Locked);

            // Charges from every invoice are flattened into one list, and only pending charges are
            // kept for invoicing.
            var allCharges = creator.invoices.SelectMany(DelegateCache.Instance.GetCharges).ToList();
            creator.charges = allCharges.Where(DelegateCache.Instance.IsChargePending).ToList();
            // Zero-priced rule charges are drawn from all charges, not just pending ones. They are
            // removed from the pending list and marked Waived before invoices are created. For
            // example, if A, B and C are pending and B is zero-priced, only A and C are invoiced.
            var zeroPricedCharges = allCharges.Where(DelegateCache.Instance.IsZeroPricedRuleCharge).ToList();
            if (zeroPricedCharges.Any())
            {
                creator.charges = creator.charges.Except(zeroPricedCharges).ToList();
                await SetChargeStatusAsync(zeroPricedCharges.Select(DelegateCache.Instance.GetChargeId),
                    BillingChargeStatus.Waived);
            }

            // CreateInvoices reads creator.invoices and creator.charges, so both must be set
            // before this line.
            await Task.Run(new Action(creator.CreateInvoices));

            // The record ids are read after creation and are used both to update charge order and,
            // through IsInIdList, to filter the grid rows.
            creator.ids = creator.invoices.Select(DelegateCache.Instance.GetInvoiceRecordId2).ToList();
            await UpdateChargeOrderAsync(creator.ids);

            invoiceGrid.FilterRows(new Predicate<InvoiceClientPatientDTO>(creator.IsInIdList));
            RefreshGrids();
            ApplyMissingTypeFilter();
            chargeEditEntity.UnSelectAllRow();
            chargeEditGrid.Clear();
            SplashHelper.CloseSplash(true);
        }

        private async void OnCheckRequiredResultsClick(object sender, EventArgs e)
        {
            var checker = new MissingInfoChecker();
            // The rows are copied from the grid, so the check works on a snapshot. With no rows,
            // nothing happens and no splash appears.
            checker.invoices = invoiceGrid.GetRows().ToList();
            if (checker.invoices.Any())
            {
                SplashHelper.ShowSplashForm(this, true, true, 
                    ResourceStrings.GetString2(14725),null,false,false,ParentFormState.Locked);

                checker.invoiceService =
                    GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientService>();
                using (checker.invoiceService)
                {
                    var requiredResults =
                        await Task.Run(() => checker.CheckMissingInfo());

                    // An empty result closes the splash first, so the message box is not hidden
                    // behind the locked form.
                    if (!requiredResults.Any())
                    {
                        SplashHelper.CloseSplash(true);

                        MessageDialogs.ShowMessage(Resources.RejectionReportEmpty, ReviewStage.Draft,
                            MessageBoxButtons.OK, "", this);
                        return;
                    }

                    ShowRequiredResultsReport(requiredResults);
                }
            }
        }
    }
}
