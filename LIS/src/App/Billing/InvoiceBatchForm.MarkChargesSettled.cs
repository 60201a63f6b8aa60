using System.Linq;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing
{
    internal partial class InvoiceBatchForm : ScannerForm
    {
        /// <summary>
        /// Invoices the patient is responsible for, or whose billing mode is not Manual (1).
        /// </summary>
        private bool IsPatientResponsibleOrNotBillingModeOne(InvoiceClientPatientDTO invoice)
        {
            return invoice.PatientResponsability || invoice.BillingMode != BillingSystemStatus.Manual;
        }

        /// <summary>
        /// Sets the status of the selected charges, as the charge-status action of the insurance
        /// invoice screen does, before the invoices whose charges are all settled are billed.
        /// </summary>
        private void MarkChargesSettled(ChargeService chargeService)
        {
            chargeService.UpdateStatus(chargeList.GetRowIds().ToList(), BillingChargeStatus.Deleted);
        }
    }
}
