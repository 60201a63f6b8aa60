using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class PaymentInsuranceForm2 : ScannerForm
    {
        /// <summary>
        /// Once the close goes ahead (OnClosing did not cancel it), this form's locks on the
        /// invoices still listed are released, as RunGridUpdateAsync does for rows that leave the
        /// grid.
        /// </summary>
        private async void OnFormClosing(object sender, CancelEventArgs e)
        {
            if (e.Cancel)
            {
                return;
            }
            await RunGridUpdateAsync(insurancePayments.GetVisibleRows().Select(DelegateCache.Instance.GetRecordNo).ToList());
        }

        /// <summary>
        /// The order related to the payment's transaction, or null when there is none (as
        /// PaymentInsuranceForm's related-order lookup).
        /// </summary>
        private int? GetRelatedOrderId(TransactionService transactionService, PaymentInsuranceDTO payment)
        {
            return transactionService.GetRelatedOrderByTransactionId(payment.Id);
        }

        /// <summary>
        /// The patient of the given order.
        /// </summary>
        private int GetPatientId(OrderService orderService, int orderId)
        {
            return orderService.GetById(orderId).PatientId;
        }

        /// <summary>
        /// The payment ids asked for (PaymentIds) and the ids of the listed rows among them
        /// (AllowedIds) for LoadInsurancesAsync.
        /// </summary>
        private sealed class InsuranceFilterContext
        {
            public IEnumerable<int> PaymentIds;
            public List<int> AllowedIds;

            internal bool MatchesPaymentId(PaymentInsuranceDTO payment)
            {
                return PaymentIds.Contains(payment.Id);
            }
        }

        /// <summary>
        /// Reads the current invoice information of the allowed payments through the payment
        /// insurance service.
        /// </summary>
        private sealed class HeldPaymentIdLoader
        {
            public InsuranceFilterContext Filter;
            public PaymentInsuranceService Service;

            internal List<PaymentInsuranceDTO> LoadHeldPayments()
            {
                return Service.GetInvoicesInfo(Filter.AllowedIds).ToList();
            }
        }

        /// <summary>
        /// Matches the grid row of the same payment, so a reloaded payment replaces its old row.
        /// </summary>
        private sealed class RowMatchContext
        {
            public PaymentInsuranceDTO Target;

            internal bool IsSamePayment(PaymentInsuranceDTO payment)
            {
                return payment.Id == Target.Id;
            }
        }

        /// <summary>
        /// Shows a concurrence warning on the form (as PaymentPostingForm's
        /// ConcurrencyDisplayClosure does); ShowConcurrenceWarning fills it and runs ShowError on
        /// the UI thread.
        /// </summary>
        private sealed class ErrorMessageDisplay
        {
            public PaymentInsuranceForm2 Owner;
            public string Message;

            internal void ShowError()
            {
                MessageDialogs.ShowMessage(Message, ReviewStage.Approved, System.Windows.Forms.MessageBoxButtons.OK, "", Owner);
            }
        }
        private sealed partial class ImportedPaymentLoader
        {
            /// <summary>
            /// The imported payments of the given invoices (ProcessSelectedChargesAsync).
            /// </summary>
            internal List<PaymentInsuranceDTO> LoadImportedPayments()
            {
                return Service.GetImportedTransactions(PaymentIds).ToList();
            }
        }

        /// <summary>
        /// The payment ApplyTransactionAsync opens: its editable transactions are read for the
        /// given type, all of them when IsEditable is set.
        /// </summary>
        private sealed class EditInsuranceClosure
        {
            public int Identifier;
            public BillingTransactionType TransactionType;
            public bool IsEditable;

            internal PaymentInsuranceEditabledDTO GetEditablePayments()
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentInsuranceService>())
                {
                    return service.GetEditableTransactions(Identifier, TransactionType, IsEditable);
                }
            }
        }

        /// <summary>
        /// The invoices LoadChargesAsync opens: their editable payment transactions, as
        /// InsurancePaymentForm loads invoices.
        /// </summary>
        private sealed class ShowClosure
        {
            public IEnumerable<int> PaymentIds;
            public PaymentInsuranceService Service;

            internal List<PaymentInsuranceDTO> LoadUnheldPayments()
            {
                return Service.GetEditableTransactionsByInvoice(PaymentIds).ToList();
            }
        }
    }
}
