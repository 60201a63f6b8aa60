using System;

namespace App.Billing
{
    internal partial class InsuranceInvoiceForm
    {
        /// <summary>
        /// The apply (save) button submits the form: in Add mode the invoices are created once the
        /// required results are complete, in Update mode the form closes (SubmitInvoices,
        /// InsuranceInvoiceForm.FeeEditAndSubmit.cs). Its enabled state follows the same two modes (InsuranceInvoiceForm.ChargeSelection.cs).
        /// </summary>
        private void OnFormActivated(object sender, EventArgs e)
        {
            SubmitInvoices();
        }
    }
}
