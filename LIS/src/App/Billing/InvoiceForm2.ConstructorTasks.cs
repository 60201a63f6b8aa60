namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using LIS.Express.Forms.Billing.Enums;

    internal partial class InvoiceForm2 : ScannerForm
    {
        /// <summary>
        /// Opens an existing invoice in Update mode; the id is stored before LoadInvoiceAsync runs.
        /// </summary>
        internal static async Task<InvoiceForm2> Task_invoicing_form_func(int invoice_id_param)
        {
            InvoiceForm2 invoiceForm = new InvoiceForm2();
            invoiceForm.invoiceId = invoice_id_param;
            invoiceForm.formStatus = InvoiceFormStatus.Update;
            await invoiceForm.LoadInvoiceAsync(invoice_id_param);
            invoiceForm.ResetReloadButton();
            return invoiceForm;
        }

        /// <summary>
        /// include_archived chooses LoadSelectedIdsAsync over LoadSelectedInvoicesAsync for the same ids.
        /// </summary>
        internal static async Task<InvoiceForm2> Task_ctor_with_ids(bool include_archived, IEnumerable<int> ids, bool verbose)
        {
            InvoiceForm2 invoiceForm = new InvoiceForm2();
            if (include_archived)
                await invoiceForm.LoadSelectedIdsAsync(ids, verbose);
            else
                await invoiceForm.LoadSelectedInvoicesAsync(ids, verbose);
            return invoiceForm;
        }

        internal static async Task<InvoiceForm2> Task_ctor_with_invoice(int invoice_id)
        {
            InvoiceForm2 invoiceForm = new InvoiceForm2();
            // Charges load only when WaitForRequisitionStatusAsync returns true; otherwise the form comes back
            // empty.
            if (await invoiceForm.WaitForRequisitionStatusAsync(invoice_id))
                await invoiceForm.LoadSelectedInvoicesAsync(new int[] { invoice_id }, false);
            return invoiceForm;
        }

        /// <summary>
        /// async void: exceptions from the awaited load are not returned to a caller, and the grids
        /// are refreshed only after LoadInvoiceDataAsync completes.
        /// </summary>
        private async void Reload_invoice_data()
        {
            this.RefreshInvoiceRows();
            this.InvokeOnUiThread3(new Action(this.HideLoadingIndicator));
            await this.LoadCurrentInvoiceAsync();
            this.RefreshGrids();
        }
    }
}
