using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class InvoiceForm2 : ScannerForm
    {
        /// <summary>
        /// Reload request of the charge grid: the charges of the listed invoices are reassigned
        /// (ReloadCharges).
        /// </summary>
        private void OnChargesReloadAsync(object sender, EventArgs e)
        {
            ReloadCharges();
        }

        /// <summary>
        /// State of SetChargeStatusAsync, as InvoiceInsuranceForm's ChargeStatusContext: each call
        /// creates and disposes its own ChargeService.
        /// </summary>
        private sealed class ChargeStatusState
        {
            public IEnumerable<int> ChargeIds;
            public BillingChargeStatus Status;

            internal void UpdateChargeStatus()
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>())
                {
                    service.UpdateStatus(ChargeIds, Status);
                }
            }
        }

        /// <summary>
        /// State of QueueChargesAsync, as InvoiceInsuranceForm's BillingOrderStatusContext: the
        /// bulk billing status update through BillingOrderService.
        /// </summary>
        private sealed class BulkBillingStatusState
        {
            public IEnumerable<int> ChargeIds;

            internal void RunBulkBillingUpdate()
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>())
                {
                    service.BulkUpdateBillingStatus(ChargeIds);
                }
            }
        }

        /// <summary>
        /// State of SaveAllChanges: the invoice rows whose ids were selected.
        /// </summary>
        private sealed class SelectedInvoiceFilter
        {
            public List<int> SelectedIds;

            internal bool IsSelected(InvoiceClientPatientDTO invoice)
            {
                return SelectedIds.Contains(invoice.Id);
            }
        }

        /// <summary>
        /// State of ShowConcurrenceAlert, as InvoiceInsuranceForm's: the alert text shown on the UI
        /// thread over this form.
        /// </summary>
        private sealed class ErrorDialogState
        {
            public InvoiceForm2 Form;
            public string Message;

            internal void ShowMessage()
            {
                MessageDialogs.ShowMessage(Message, ReviewStage.Approved, MessageBoxButtons.OK, "", Form);
            }
        }
    }
}
