/*
 * Three click handlers on the invoice insurance form, each showing a locked splash while it works
 * and closing it before a modal dialog. Assigning diagnoses gathers order ids and permitted rule
 * ids from the selected rows and preloads existing diagnoses when exactly one order is selected.
 * It then writes the codes picked in a relation browser back through the shared context and
 * reprocesses those orders. Billing orders opens the orders form for the selected ids and
 * reprocesses them afterwards, while the travel fee dialog reports calculated fees back to the
 * selection handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class InvoiceInsuranceForm : ScannerForm
    {
        private async void OnAssignDiagnosisClick(object sender, EventArgs e)
        {
            var context = new BillingStateContext();

            IEnumerable<InvoiceInsuranceDTO> selected = invoiceInsurances.GetRows();

            // One id per selected row, so the count of this list decides between the single-order
            // and multi-order paths below.
            context.OrderIds = selected.Select(DelegateCache.Instance.GetInvoiceLisIdForCharges).ToList();

            // Flattens the charges of every selected row and keeps the rule id of each charge that
            // has a permitted diagnosis rule; duplicate ids are not removed.
            List<int> permittedIds = selected
                .SelectMany(DelegateCache.Instance.GetInvoiceChargeList)
                .Where(DelegateCache.Instance.HasPermittedDxRule)
                .Select(DelegateCache.Instance.GetPermittedDxRuleId)
                .ToList();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409252), false, false, ParentFormState.Locked);

            // The service is stored on the context so the background update methods can reach it,
            // and the using block disposes it even on the cancel return.
            using (context.DiagnosisManager = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisService>())
            {
                List<int> listIds = new List<int>();

                // With two rows selected the count is 2, so no diagnoses are preloaded and the
                // dialog's list ids stay empty.
                bool isSingleCharge = context.OrderIds.Count == 1;
                if (isSingleCharge)
                {
                    var lookup = new OrderDiagnosisLookup { OrderContext = context };

                    // Single() cannot throw here because this branch runs only when the list holds
                    // exactly one id.
                    lookup.OrderId = lookup.OrderContext.OrderIds.Single();

                    // Loading runs on the thread pool, and the await resumes on the UI thread
                    // before the dialog is built.
                    listIds = await Task.Run<List<int>>(lookup.LoadOrderDiagnoses);
                }

                using (var dialog = new RelationDialog())
                {
                    var request = new DiagnosisControlRelation();
                    request.permittedIds = permittedIds;

                    if (!request.IsLoaded)
                    {
                        await request.LoadElementsAsync();
                    }

                    request.ListIds = listIds;

                    IRelationEngine engine = dialog.ShowBrowserForSource<DiagnosisControlDTO, BillingDiagnosisForm>(request, ResourceStrings.GetString2(151221), DelegateCache.Instance.SortDiagnosisControls, true);

                    // The splash is closed before the modal dialog opens.
                    SplashHelper.CloseSplash(true);

                    if (WinFormsHelpers.ShowDialogTracked(dialog, this) != DialogResult.OK)
                    {
                        return;
                    }

                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(321208), false, true, ParentFormState.Locked);

                    // The chosen codes must be on the context before either update method runs,
                    // because both read them from there.
                    context.DiagnosisCodes = engine.GetIds().ToList();

                    // A single order has its diagnoses updated, while multiple orders get the
                    // codes added to each.
                    if (isSingleCharge)
                    {
                        await Task.Run(context.UpdateOrderDiagnosis);
                    }
                    else
                    {
                        await Task.Run(context.AddDiagnosisToOrderList);
                    }

                    await ReprocessInvoicesAsync(context.OrderIds);

                    SplashHelper.CloseSplash(true);
                }
            }
        }

        private async void OnBillingOrdersClick(object sender, EventArgs e)
        {
            int[] selectedIds = invoiceInsurances.GetRowIds().ToArray();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(391095), false, false, ParentFormState.Locked);

            using (BillingOrdersForm ordersForm = await BillingOrdersForm.ProcessOrdersAsync(selectedIds,
                            BillingStatus.Billed, false))
            {
                SplashHelper.CloseSplash(true);

                WinFormsHelpers.ShowDialogTracked(ordersForm, this);
            }

            // Reprocessing runs whatever result the orders dialog returns, using the ids captured
            // before it opened.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(412336), false, false, ParentFormState.Locked);

            await ReprocessInvoicesAsync(selectedIds);

            SplashHelper.CloseSplash(true);
        }

        private async void OnTravelFeeClick(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (var travelFeeForm = new TravelFeeForm2(TravelFeeType.PatientInfo, null))
            {
                // Calculated fees raise the form's selection-changed handler.
                travelFeeForm.FeeCalculated += OnSelectionChanged;

                SplashHelper.CloseSplash(true);

                WinFormsHelpers.ShowDialogTracked(travelFeeForm, this);
            }
        }
    }
}
