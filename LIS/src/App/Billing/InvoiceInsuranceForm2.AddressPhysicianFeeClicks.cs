/*
 * Handles three actions on the insurance invoice form: editing patient addresses, assigning
 * physicians to orders, and adding extra fee charges. Each handler reads ids from the invoice grid
 * and opens a modal dialog. It then does the work through a service created from the global
 * provider and reloads invoices or charges. A locked splash screen covers the slow steps and is
 * closed before each modal dialog is shown. Service calls run through Task.Run and are awaited,
 * which keeps the UI thread free.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class InvoiceInsuranceForm2 : ScannerForm
    {
        private async void patientAddressButton_Click(object sender, EventArgs eventArgs)
        {
            IEnumerable<InvoiceInsuranceDTO> selectedInvoices = invoiceGrid.GetRows();

            // True only when the rows share exactly one PatientID. An empty selection gives a
            // count of zero and therefore false.
            bool isSinglePatient =
                selectedInvoices.GroupBy(transaction => new { transaction.PatientID })
                    .Count() == 1;

            // Holds one entry per selected row, so a patient with several invoices appears more
            // than once.
            int[] patientIds =
                selectedInvoices.Select(invoice => invoice.PatientID)
                    .ToArray();

            using (PatientAddressForm patientAddressForm = new PatientAddressForm(patientIds, isSinglePatient))
            {
                // The dialog result is not checked, so the invoices are reloaded however the
                // dialog was closed.
                WinFormsHelpers.ShowDialogTracked(patientAddressForm, this);

                // Takes every visible row for the affected patients, not only the selected ones,
                // so all of that patient's invoices are reloaded. The query is deferred until
                // LoadInvoicesAsync enumerates it.
                IEnumerable<int> invoiceIds = invoiceGrid.GetVisibleRows()
                    .Where(invoice => patientIds.Contains(invoice.PatientID))
                    .Select(invoice => invoice.Id);

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                    null, false, false, ParentFormState.Locked);

                await LoadInvoicesAsync(invoiceIds);

                // After the reload, the charge selection and the express grid are reset.
                this.chargeGrid.UnSelectAllRow();
                this.expressGrid.Clear();

                SplashHelper.CloseSplash(true);
            }
        }

        private async void assignPhysicianButton_Click(object sender, EventArgs eventArgs)
        {
            // ToArray takes a snapshot of the ids before any await, so later changes to the grid
            // do not alter them.
            int[] orderIds = invoiceGrid.GetRowIds().ToArray();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                null, false, false, ParentFormState.Locked);

            using (PhysicianGridForm physicianGridForm = new PhysicianGridForm())
            {
                // The splash covers only the construction of the physician form and is closed
                // before the modal dialog opens.
                SplashHelper.CloseSplash(true);

                if (WinFormsHelpers.ShowDialogTracked(physicianGridForm, this) != DialogResult.OK) return;

                List<int> physicianIds = physicianGridForm.GetAllIds().ToList();

                // Cancelling, or confirming with no physicians chosen, leaves the orders untouched
                // and skips the reload.
                if (!physicianIds.Any()) return;

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                    null, false, false, ParentFormState.Locked);

                using (OrderService orderService = GlobalConfiguration.Current.Services
                    .Get<IProviderService>()
                        .Create<OrderService>())
                {
                    using (PhysicianService physicianService = GlobalConfiguration.Current.Services
                        .Get<IProviderService>()
                            .Create<PhysicianService>())
                    {
                        // The add call and then the update call run one after the other, because
                        // each await completes before the next line starts.
                        await Task.Run(() => physicianService.AddPhysicianToOrders(orderIds, physicianIds));

                        await Task.Run(() => physicianService.UpdatePhysicianOrders(orderIds.ToArray(), physicianIds.ToArray()));
                    }
                }

                // Reloads the same ids that were captured before the dialog opened.
                await LoadInvoicesAsync(orderIds);

                this.chargeGrid.UnSelectAllRow();
                this.expressGrid.Clear();

                SplashHelper.CloseSplash(true);
            }
        }

        private async void additionalFeesButton_Click(object sender, EventArgs eventArgs)
        {
            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(409320), false, true, ParentFormState.Locked);

            // These row ids are later matched against each visible invoice's PatientID.
            List<int> patientIds = invoiceGrid.GetRowIds().ToList();

            using (AdditionalFeeSelectionForm additionalFeeSelectionForm = new AdditionalFeeSelectionForm())
            {
                SplashHelper.CloseSplash(true);

                // The splash was already closed above, so returning on cancel leaves no splash
                // open.
                if (WinFormsHelpers.ShowDialogTracked(additionalFeeSelectionForm, this) != DialogResult.OK) return;

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                    ResourceStrings.GetString2(409373), false, true, ParentFormState.Locked);

                List<int> feeIds = additionalFeeSelectionForm.GetSelectedIds().ToList();

                using (AditionalFeeService additionalFeeService = GlobalConfiguration.Current.Services
                    .Get<IProviderService>()
                        .Create<AditionalFeeService>())
                {
                    // All fees are fetched in the background and then filtered to the chosen ids.
                    // For example, with ids 3 and 7 selected, only fees whose Id is 3 or 7 remain,
                    // and a selected id with no matching fee is simply absent.
                    BillingAditionalFee[] additionalFees =
                        await Task.Run(() => additionalFeeService.GetAllEntities().Where(fee => feeIds.Contains(fee.Id)).ToArray());

                    IEnumerable<InvoiceInsuranceDTO> invoices = invoiceGrid.GetVisibleRows()
                        .Where(invoice => patientIds.Contains(invoice.PatientID));

                    using (InvoiceInsuranceService invoiceInsuranceService = GlobalConfiguration.Current.Services
                        .Get<IProviderService>()
                            .Create<InvoiceInsuranceService>())
                    {
                        // The filtered invoices and the chosen fees are passed together in one
                        // call.
                        await Task.Run(() => invoiceInsuranceService.AddAdditionalFeeCharge(invoices, additionalFees));
                    }

                    // Only the charges are refreshed here, rather than reloading whole invoices as
                    // the other two handlers do.
                    await RefreshChargesAsync(true);

                    SplashHelper.CloseSplash(true);
                }
            }
        }
    }
}
