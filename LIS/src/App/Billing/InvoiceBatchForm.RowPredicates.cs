using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace App.Billing
{
    internal partial class InvoiceBatchForm : ScannerForm
    {
        private int GetPatientId(InvoiceClientPatientDTO invoice)
        {
            return invoice.PatientID;
        }

        private int GetClientId(InvoiceClientPatientDTO invoice)
        {
            return invoice.ClientId;
        }

        private int GetLisIdEleventh(InvoiceClientPatientDTO invoice)
        {
            return invoice.LisId;
        }

        private bool HasCharges(InvoiceClientPatientDTO invoice)
        {
            return invoice.Charges != null && invoice.Charges.Any();
        }

        /// <summary>
        /// True when the invoice's client is among the selected ids.
        /// </summary>
        private bool IsSelectedClient(InvoiceClientPatientDTO invoice, IEnumerable<int> selectedIds)
        {
            return selectedIds.Contains(invoice.ClientId);
        }

        /// <summary>
        /// True when the invoice's patient is among the selected ids.
        /// </summary>
        private bool IsSelectedPatient(InvoiceClientPatientDTO invoice, IEnumerable<int> selectedIds)
        {
            return selectedIds.Contains(invoice.PatientID);
        }
    }
}
