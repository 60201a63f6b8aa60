using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace App.Billing {
    internal partial class InvoiceInsuranceForm : ScannerForm {

        private async Task LoadAndProcessInvoicesAsync(IEnumerable<int> ids) {
            await this.LoadInvoicesAsync(ids);
            await this.ReprocessInvoicesAsync(ids.ToList());
        }

        private async Task LoadInvoicesAsync(IEnumerable<int> invoiceIds) {
            await Task.Run(new Action(new BatchRunClosure { OrderIds = invoiceIds }.CreateCharges));
        }

        private async Task LoadInsuranceChargesAsync() {
            InsuranceLoadClosure loadClosure = new InsuranceLoadClosure();
            loadClosure.grid = this;
            loadClosure.orderIds = this.invoiceInsurances.GetRowIds().ToList();
            List<InvoiceInsuranceDTO> loadedInvoices = await Task.Run(new Func<List<InvoiceInsuranceDTO>>(loadClosure.LoadInvoicesByOrderIds));
            foreach (InvoiceInsuranceDTO invoice in this.invoiceInsurances.GetVisibleRows().Where(new Func<InvoiceInsuranceDTO, bool>(loadClosure.IsOrderIdInList))) {
                InvoiceMatchClosure matchClosure = new InvoiceMatchClosure();
                matchClosure.targetInvoice = invoice;
                InvoiceInsuranceDTO match = loadedInvoices.FirstOrDefault(new Func<InvoiceInsuranceDTO, bool>(matchClosure.IsSameInvoice));
                if (match != null) {
                    matchClosure.targetInvoice.Charges = match.Charges;
                }
            }
            this.InvokeOnUiThread3(new Action(loadClosure.ClearGridSelection));
        }

        private async Task ExecuteLoadAsync() {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);
            List<InvoiceInsuranceDTO> insurances = await this.FetchInvoiceInsurancesAsync(this.pendingRowId.Value);
            this.ReplaceInvoiceInsurances(insurances);
            SplashHelper.CloseSplash(true);
        }

        private async void SaveInvoiceInsurances(bool forceRefresh, bool validateOnly) {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(408951), false, false, ParentFormState.Locked);
            List<int> selectedIds = this.invoiceInsurances.GetRowIds().ToList();
            if (selectedIds.Any()) {
                await this.LoadInvoiceInsurancesAsync(selectedIds, forceRefresh, validateOnly);
            }
            else {
                int[] allIds = this.invoiceInsurances.GetVisibleRows().Select(new Func<InvoiceInsuranceDTO, int>(DelegateCache.Instance.GetInvoiceInsuranceKey)).ToArray();
                await this.LoadInvoiceInsurancesAsync(allIds, forceRefresh, false);
            }
            this.ReloadAll();
            SplashHelper.CloseSplash(true);
        }

        private async void RefreshInvoiceInsurances() {
            if (this.formStatus == InvoiceFormStatus.Update && this.pendingRowId.HasValue) {
                await this.ExecuteLoadAsync();
            }
            else if (!this.IsLoading) {
                List<int> ids = this.invoiceInsurances.GetRowIds().ToList();
                if (!ids.Any()) {
                    ids = this.invoiceInsurances.GetVisibleRows().Select(new Func<InvoiceInsuranceDTO, int>(DelegateCache.Instance.GetInvoiceId2)).ToList();
                }
                this.ProcessIds(ids);
            }
        }
    }
}
