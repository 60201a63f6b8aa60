/*
 * These are the button handlers for the insurance billing form. Each one takes the rows held by
 * invoiceInsurances, opens a modal dialog with ShowDialogTracked and then applies or refreshes the
 * result. A splash is shown while ids are gathered and closed before each dialog opens, so the
 * dialog is not hidden behind it. After the dialog, some handlers reopen the splash for work
 * passed to Task.Run and for SelectChargesAsync, which reloads charges for the affected invoices.
 * The chargeGrid controls are changed only after those awaits complete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class InsuranceBillingForm : ScannerForm
    {
        /// <summary>
        /// Gathers patient keys, lets the user pick diagnoses and runs AddDiagnosis on a worker
        /// thread. If the picker is cancelled, the handler returns with nothing changed, and the
        /// splash is already closed.
        /// </summary>
        private async void OnAddDiagnosisClick(object sender, EventArgs e)
        {
            var action = new DiagnosisAddAction();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409252), false, true, ParentFormState.Unlocked);

            action.OrderIds = invoiceInsurances.GetRows().Select(DelegateCache.Instance.GetInvoicePatientKey).ToList();

            using (var dialog = new DiagnosisPickerForm(null, 0))
            {
                // The splash is closed before the modal picker opens, and it is reopened only on
                // the OK path.
                SplashHelper.CloseSplash(true);

                if (WinFormsHelpers.ShowDialogTracked(dialog, this) != DialogResult.OK)
                {
                    return;
                }

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(321208), false, true, ParentFormState.Unlocked);

                action.DiagnosisIds = dialog.GetSelectedIds().ToList();
                // The service is created only after OK. The using block disposes it once the
                // awaited AddDiagnosis has finished, so it must not be used after that block.
                action.DiagnosisManager = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DiagnosisService>();

                using (action.DiagnosisManager)
                {
                    await Task.Run(new Action(action.AddDiagnosis));
                }

                // This runs after the await, back on the form's context, and clears any charge
                // selection left from before the change.
                chargeGrid.UnSelectAllRow();

                SplashHelper.CloseSplash(true);
            }
        }

        private async void OnBillingOrdersClick(object sender, EventArgs e)
        {
            // The ids are captured once, so the later SelectChargesAsync reloads the same invoices
            // the orders form was built from.
            Int32[] invoiceIds = invoiceInsurances.GetRowIds().ToArray();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(391095), false, false, ParentFormState.Unlocked);

            // ProcessOrdersAsync builds the form before it is shown. The dialog result is ignored,
            // and charges are reloaded whatever it was.
            using (BillingOrdersForm form = await BillingOrdersForm.ProcessOrdersAsync(invoiceIds, BillingStatus.Insurance, false))
            {
                SplashHelper.CloseSplash(true);

                WinFormsHelpers.ShowDialogTracked(form, this);
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            await SelectChargesAsync(invoiceIds, false);

            SplashHelper.CloseSplash(true);
        }

        private async void OnExportClick(object sender, EventArgs e)
        {
            List<Int32> selectedIds = invoiceInsurances.GetRowIds().ToList();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            using (var form = new TravelFeeForm2(TravelFeeType.ChangeAll, null))
            {
                // Each FeeCalculated raised while the dialog is open goes to HandleRowSelected.
                // The subscription lasts as long as the form, which the using block disposes.
                form.FeeCalculated += new TravelFeeForm2.FeeCalculatedEventHandler(HandleRowSelected);

                SplashHelper.CloseSplash(true);

                WinFormsHelpers.ShowDialogTracked(form, this);
            }
        }

        private async void OnPatientAddressClick(object sender, EventArgs e)
        {
            var filter = new PatientIdFilter();

            IEnumerable<InvoiceInsuranceDTO> selectedInvoiceInsurances = invoiceInsurances.GetRows();
            // The value is true only when the rows fall into exactly one client group. For
            // example, three rows from two clients give two groups, so the value is false. No rows
            // give zero groups, which is also false.
            Boolean hasSingleClient = selectedInvoiceInsurances.GroupBy(DelegateCache.Instance.CreateClientKey).Count() == 1;

            // filter.PatientIds feeds both the address dialog and the ContainsPatient test after
            // it.
            filter.PatientIds = selectedInvoiceInsurances.Select(DelegateCache.Instance.GetInvoicePatientOwner).ToArray();

            using (var dialog = new PatientAddressForm(filter.PatientIds, hasSingleClient))
            {
                WinFormsHelpers.ShowDialogTracked(dialog, this);

                // Charges are reselected whatever the dialog returned. For example, if GetRows
                // yields patient 5 only and the visible rows belong to patients 5, 5 and 9, this
                // gives two invoice ids.
                IEnumerable<Int32> invoiceIds = invoiceInsurances.GetVisibleRows().Where(filter.ContainsPatient).Select(DelegateCache.Instance.GetInvoiceLisId);

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

                await SelectChargesAsync(invoiceIds, false);

                chargeGrid.UnSelectAllRow();
                chargeGrid2.Clear();

                SplashHelper.CloseSplash(true);
            }
        }

        private async void OnOrderingPhysicianClick(object sender, EventArgs e)
        {
            var state = new BillingIdState();
            state.OrderIds = invoiceInsurances.GetRowIds().ToArray();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            using (var selector = new PhysicianGridForm())
            {
                SplashHelper.CloseSplash(true);

                if (WinFormsHelpers.ShowDialogTracked(selector, this) != DialogResult.OK)
                {
                    return;
                }

                // The selector's ids are stored in DiagnosisIds. An empty list ends the handler
                // before any splash or work.
                state.DiagnosisIds = selector.GetAllIds().ToList();

                if (!state.DiagnosisIds.Any())
                {
                    return;
                }

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

                // Execute runs off the UI thread. Charges for the same order ids are reloaded only
                // after it finishes.
                await Task.Run(new Action(state.Execute));

                await SelectChargesAsync(state.OrderIds, false);

                SplashHelper.CloseSplash(true);
            }
        }
    }
}
