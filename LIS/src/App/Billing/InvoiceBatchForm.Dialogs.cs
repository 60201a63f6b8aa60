/*
 * Four handlers on the invoice batch form each open a modal dialog for the rows currently in
 * invoiceList and then refresh the form through ProcessInvoicesAsync. They share a splash-screen
 * pattern. The splash covers slow setup, is closed before the dialog appears, and is reopened
 * while the follow-up work runs. The physician, fee and order handlers return without refreshing
 * unless their dialog ends with OK. Most refreshes also clear the grid selection and empty the
 * charge grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Orders.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class InvoiceBatchForm
    {
        private async void ShowPatientAddressDialog()
        {
            IEnumerable<InvoiceClientPatientDTO> invoices = invoiceList.GetRows();
            // singleClient is true only when every row has the same client id. For example,
            // clients 5, 5 and 7 make two groups, so it is false. An empty row set makes zero
            // groups, which is also false.
            bool singleClient = invoices.GroupBy(DelegateCache.Instance.GetClientIdOptional).Count() == 1;
            int[] invoiceIds = invoices.Select(DelegateCache.Instance.GetPatientIdThird).ToArray();
            using (PatientAddressForm addressForm = new PatientAddressForm(invoiceIds, singleClient))
            {
                // The address dialog's result is not checked, so the refresh below runs however
                // the dialog was closed.
                WinFormsHelpers.ShowDialogTracked(addressForm, this);
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
                await ProcessInvoicesAsync(true, false);
                invoiceGrid.UnSelectAllRow();
                chargeGrid.Clear();
                SplashHelper.CloseSplash(true);
            }
        }

        private async void ShowPhysicianSelectionDialog()
        {
            int[] invoiceIds = invoiceList.GetRowIds().ToArray();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            using (PhysicianSelectionForm physicianForm = new PhysicianSelectionForm(invoiceIds))
            {
                // The splash is closed here, before the dialog opens. Because of that, the early
                // return on a non-OK result leaves no splash open.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(physicianForm, this);
                if (physicianForm.DialogResult != DialogResult.OK)
                {
                    return;
                }
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
                await ProcessInvoicesAsync(false, false);
                SplashHelper.CloseSplash(true);
            }
        }

        private async void ShowAdditionalFeeDialog()
        {
            AdditionalFeeAssignment assignment = new AdditionalFeeAssignment();
            // This splash is shown over ParentForm rather than this form, and it carries a second
            // caption string.
            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409320), false, true, ParentFormState.Unlocked);
            // Order ids are captured before the dialog and fee ids after it. Both must be set
            // before ApplyAdditionalFees runs.
            assignment.OrderIds = invoiceList.GetRowIds().ToList();
            using (AdditionalFeeSelectionForm feeForm = new AdditionalFeeSelectionForm())
            {
                SplashHelper.CloseSplash(true);
                if (WinFormsHelpers.ShowDialogTracked(feeForm, this) != DialogResult.OK)
                {
                    return;
                }
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409373), false, true, ParentFormState.Unlocked);
                assignment.AdditionalFeeIds = feeForm.GetSelectedIds().ToList();
                // The fee service is stored on the assignment and disposed when this block ends,
                // after the refresh. ApplyAdditionalFees runs on a thread-pool thread through
                // Task.Run, so the UI keeps processing messages while the splash is up.
                using (assignment.FeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AditionalFeeService>())
                {
                    await Task.Run(new Action(assignment.ApplyAdditionalFees));
                    await ProcessInvoicesAsync(false, false);
                    invoiceGrid.UnSelectAllRow();
                    chargeGrid.Clear();
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        private async void OpenSelectedOrder()
        {
            // Single throws unless exactly one row comes back, so this handler needs exactly one
            // invoice in the list.
            InvoiceClientPatientDTO invoice = invoiceList.GetRows().Single();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(397315), false, false, ParentFormState.Unlocked);
            using (OrderRequisitionForm2 orderForm = new OrderRequisitionForm2())
            {
                SplashHelper.CloseSplash(true);
                // The invoice's Id is passed to ShowOrder. DialogResult is read only after the
                // awaited call completes.
                await orderForm.ShowOrder(null, OrderEditSource.Default, invoice.Id, true);
                if (orderForm.DialogResult != DialogResult.OK)
                {
                    return;
                }
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
                await ProcessInvoicesAsync(false, false);
                invoiceGrid.UnSelectAllRow();
                chargeGrid.Clear();
                SplashHelper.CloseSplash(true);
            }
        }
    }
}
