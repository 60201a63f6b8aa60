/*
 * Handles four toolbar actions on the insurance invoice grid: editing patient addresses, assigning
 * physicians, adding a fee, and editing one invoice's order. Each handler reads the current rows
 * of invoiceInsurances, runs a dialog or workflow, then refreshes the affected invoices. In update
 * mode the address and order handlers reload the whole form through ExecuteLoadAsync; otherwise
 * only the affected invoices are reprocessed or reloaded. Where a dialog is opened, the loading
 * splash covers its construction and is closed before it is shown, then reopened around the
 * refresh.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Billing.Enums;
using LIS.Express.Forms.Orders.Enums;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
    internal partial class InvoiceInsuranceForm
    {
        private async void PatientAddressButtonItemOnItemClick(object sender, ItemClickEventArgs e)
        {
            var context = new InsuranceContext();
            var invoicesSelected = this.invoiceInsurances.GetRows();
            // True only when every selected row falls into one client group; rows from two clients
            // give 2 groups and false, and an empty selection gives 0 groups and also false.
            var singleClient = invoicesSelected.GroupBy(DelegateCache.Instance.WrapClientId).Count() == 1;
            context.ids = invoicesSelected.Select(DelegateCache.Instance.GetPatientIdFromInvoice).ToArray();
            SplashHelper.ShowSplashForm(this, true, true, Resources.Loading, null, false, false, ParentFormState.Locked);
            using (var addressForm = new PatientAddressForm(context.ids, singleClient))
            {
                // The splash is closed once the dialog has been built and before it is shown, so
                // it does not cover the modal dialog.
                SplashHelper.CloseSplash(true);
                if (WinFormsHelpers.ShowDialogTracked(addressForm, this) != DialogResult.OK)
                {
                    return;
                }

                // Filters visible rows, not just the selected ones, through
                // context.MatchesPatient. The query is deferred and is only evaluated if
                // ReprocessInvoicesAsync enumerates it, which the update branch never does.
                var invoiceIds = this.invoiceInsurances.GetVisibleRows()
                    .Where(context.MatchesPatient)
                    .Select(DelegateCache.Instance.GetInvoiceId2);

                // In update mode the list is reloaded in full and nothing is saved through
                // ReprocessInvoicesAsync.
                if (this.formStatus == InvoiceFormStatus.Update)
                {
                    SplashHelper.ShowSplashForm(this, true, true, Resources.Loading, null, false, false, ParentFormState.Locked);
                    await this.ExecuteLoadAsync();
                    SplashHelper.CloseSplash(true);
                    return;
                }

                SplashHelper.ShowSplashForm(this, true, true, Resources.Loading, null, false, false, ParentFormState.Locked);
                await this.ReprocessInvoicesAsync(invoiceIds);
                // Runs only after reprocessing has finished, so the charge selection and invoice
                // grid are cleared against the refreshed data.
                this.chargeGrid.UnSelectAllRow();
                this.invoiceGrid.Clear();
                SplashHelper.CloseSplash(true);
            }
        }

        private async void AssignPhysicianButtonItemOnItemClick(object sender, ItemClickEventArgs e)
        {
            var updater = new PhysicianAssignmentUpdater();
            updater.ids = this.invoiceInsurances.GetRowIds().ToArray();
            SplashHelper.ShowSplashForm(this, true, true, Resources.Loading, null, false, false, ParentFormState.Locked);
            using (var picker = new PhysicianGridForm())
            {
                SplashHelper.CloseSplash(true);
                if (WinFormsHelpers.ShowDialogTracked(picker, this) != DialogResult.OK)
                {
                    return;
                }

                updater.physicianIds = picker.GetAllIds().ToList();
                // An empty pick leaves without reopening the splash or saving anything.
                if (!updater.physicianIds.Any())
                {
                    return;
                }

                SplashHelper.ShowSplashForm(this, true, true, Resources.Loading, Resources.SavingChanges, false, false, ParentFormState.Locked);
                // The assignment runs on a worker thread and is awaited before reprocessing, so
                // ReprocessInvoicesAsync sees the new physicians.
                await Task.Run(updater.AssignPhysician);
                await this.ReprocessInvoicesAsync(updater.ids);
                SplashHelper.CloseSplash(true);
            }
        }

        private async void AdditionalFeeButtonItemOnItemClick(object sender, ItemClickEventArgs e)
        {
            var selectedIds = this.invoiceInsurances.GetRowIds();
            // The ids are materialized once, so the fee workflow and the reprocess step both
            // receive the same list.
            var ids = selectedIds.ToList();
            await OrderFeeWorkflow.ApplyAdditionalFeeAsync(ids, this);
            await this.ReprocessInvoicesAsync(ids);
        }

        private async void ChangeInvoiceInsuranceButtonItemOnItemClick(object sender, ItemClickEventArgs e)
        {
            // Single throws unless exactly one row is present, so this action expects a one-row
            // selection.
            var invoice = this.invoiceInsurances.GetRows().Single();
            SplashHelper.ShowSplashForm(this, true, true, Resources.Loading, ResourceStrings.GetString2(397315), false, false, ParentFormState.Locked);
            using (var orderEditor = new OrderRequisitionForm2())
            {
                SplashHelper.CloseSplash(true);
                await orderEditor.ShowOrder(this, OrderEditSource.Invoice, invoice.Id, true);

                // A full reload happens only in update mode with a pending row id; in every other
                // case the single invoice goes through CanSaveAsync.
                if (this.formStatus == InvoiceFormStatus.Update && this.pendingRowId.HasValue)
                {
                    SplashHelper.ShowSplashForm(this, true, true, Resources.Loading, null, false, false, ParentFormState.Locked);
                    await this.ExecuteLoadAsync();
                    SplashHelper.CloseSplash(true);
                    return;
                }

                var invoiceId = invoice.Id;
                SplashHelper.ShowSplashForm(this, true, true, Resources.Loading, null, false, false, ParentFormState.Locked);
                var result = await this.CanSaveAsync(invoiceId);
                // The invoice is reloaded only when CanSaveAsync returns true; the splash is
                // closed in both cases.
                if (result)
                {
                    await this.LoadInvoiceInsurancesAsync(new int[] { invoiceId }, false, false);
                }

                SplashHelper.CloseSplash(true);
            }
        }
    }
}
