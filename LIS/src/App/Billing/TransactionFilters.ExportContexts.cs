/*
 * Each small nested class holds the state for one service call and exposes one method that
 * forwards to that service, so the form can pass that method to Task.Run or wrap it in a delegate.
 * The caller must set the public fields before calling the method. Most of these methods read only
 * one item, either the first entry of a search list or a single transaction, and pass its Id or
 * order code to the service. The three form methods at the end work on the first selected grid
 * row: opening its order, reloading its transactions, or voiding it.
 */
namespace App.Billing
{
    using DevExpress.XtraSplashScreen;
    using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Payments;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
    using MIVITIX.Core.Shared.Enums.Transactions;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    internal partial class TransactionFilters : GridForm
    {
        /// <summary>
        /// Gets the document ids of the first transaction.
        /// </summary>
        private sealed partial class DocumentContext
        {
            internal IEnumerable<int> GetDocumentIds()
            {
                // First() throws InvalidOperationException when Searches is empty, so the caller
                // must fill it first, and only the first entry's documents are returned.
                IList<TransactionDocumentDTO> documents = this.Service.GetTransactionDocuments(this.Searches.First().Id);
                // The service call has already run here, but Select is lazy, so ids are projected
                // only when the caller enumerates the result.
                return documents.Select(new Func<TransactionDocumentDTO, int>(DelegateCache.Instance.SelectDocumentId));
            }
        }

        /// <summary>
        /// Gets the case ids of the first transaction.
        /// </summary>
        private sealed class CaseIdLookup
        {
            public List<TransactionSearchDTO> Searches;
            public TransactionService Transactions;

            internal IEnumerable<int> GetCaseIds()
            {
                // As with documents, Searches must hold at least one entry, and only the first
                // transaction's cases are read.
                IList<TransactionCaseDTO> cases = this.Transactions.GetTransactionCases(this.Searches.First().Id);
                return cases.Select(new Func<TransactionCaseDTO, int>(DelegateCache.Instance.SelectCaseId));
            }
        }

        /// <summary>
        /// Validate missing mandatory information for EDI claim.
        /// </summary>
        private sealed class EdiValidationContext
        {
            public TransactionFilters Form;
            public InvoiceInsuranceService InsuranceService;

            internal List<RequiredResultDTO> GetMissingEdiInfo()
            {
                // The form's selection is read when this method runs, not when the context is
                // built, so the check covers the rows selected at that moment.
                return this.InsuranceService.CheckEdiExportMissingInfo(this.Form.GetSelectedTransactions());
            }
        }

        /// <summary>
        /// Send as EDI selected transactions.
        /// </summary>
        private sealed class EdiExportContext
        {
            public InvoiceInsuranceService InsuranceService;
            public List<int> InvoiceIds;

            internal void MarkEdiExported()
            {
                // The same InvoiceIds list goes to both calls, so the EDI status and the sending
                // status are set to Ready for the same invoices, EDI status first.
                this.InsuranceService.SetInvoiceEDIStatus(this.InvoiceIds, BillingInvoiceEDIStatus.Ready);
                this.InsuranceService.UpdateSendingStatus(this.InvoiceIds, BillingSendingStatus.Ready);
            }
        }

        /// <summary>
        /// Holds only an id sequence and has no behaviour of its own.
        /// </summary>
        private sealed class ClientIdsClosure
        {
            public IEnumerable<int> Ids;
        }

        /// <summary>
        /// Save Report comments.
        /// </summary>
        private sealed class CommentContext
        {
            public string ReportComments;
            public InvoiceService Invoices;
            public IEnumerable<int> InvoiceIds;

            internal void SaveReportComments()
            {
                // The one comment text is written to every invoice id in the sequence.
                this.Invoices.UpdateReportComments(this.InvoiceIds, this.ReportComments);
            }
        }

        /// <summary>
        /// Get Report Comment of an invoice.
        /// </summary>
        private sealed class LookupClosure
        {
            public TransactionFilters Form;
            public int InvoiceId;

            internal string LoadReportComment()
            {
                // A new InvoiceService is created from the form's provider for this single read
                // and disposed straight after it.
                using (var invoiceService = this.Form.providerService.Create<InvoiceService>())
                {
                    return invoiceService.GetInvoiceReportComment(this.InvoiceId);
                }
            }
        }

        private sealed class IdsHolder
        {
            public IEnumerable<int> Ids;
        }

        /// <summary>
        /// Gets the order id of a transaction by its order code.
        /// </summary>
        private sealed class OrderCodeLookup
        {
            public TransactionSearchDTO Transaction;
            public OrderService Orders;

            internal int GetOrderIdByCode()
            {
                // Order holds the order code string, and the form treats a result of 0 as no
                // matching order.
                return this.Orders.GetByCode(this.Transaction.Order);
            }
        }

        /// <summary>
        /// Gets the order related to a transaction.
        /// </summary>
        private sealed class BillingScope
        {
            public TransactionSearchDTO Transaction;
            public TransactionService Transactions;

            internal int? GetRelatedOrderId()
            {
                // The result is nullable, so a transaction with no related order gives null.
                return this.Transactions.GetRelatedOrderByTransactionId(this.Transaction.Id);
            }
        }

        /// <summary>
        /// Gets the patient of an order.
        /// </summary>
        private sealed class OrderScope
        {
            public OrderService Orders;
            public int? OrderId;

            internal int GetPatientId()
            {
                // Value throws InvalidOperationException when OrderId is null, so the caller must
                // check the id from GetRelatedOrderId before calling this.
                return this.Orders.GetById(this.OrderId.Value).PatientId;
            }
        }

        /// <summary>
        /// Checks whether a payment was imported.
        /// </summary>
        private sealed class BillingPromptContext
        {
            public TransactionFilters Form;
            public TransactionSearchDTO Transaction;

            internal bool HasImportedPayment()
            {
                // The payment service is created for this one check and disposed once it returns.
                using (IPaymentInsuranceServices pmtService = this.Form.providerService.Create<PaymentInsuranceServices>())
                {
                    return pmtService.IsImportdPayment(this.Transaction.Id);
                }
            }
        }

        private sealed class HeldTransactionIds
        {
            public IEnumerable<int> Ids;
        }

        /// <summary>
        /// Validates the order of the selected invoice.
        /// </summary>
        private async void ValidateInvoiceOrderAsync()
        {
            OrderCodeLookup lookup = new OrderCodeLookup();
            // FirstOrDefault gives null when no row is selected, and the guard below then skips
            // the whole method.
            lookup.Transaction = this.GetSelectedTransactions().FirstOrDefault();
            // The placeholder texts shown in empty invoice and payment fields are excluded, so
            // they are never looked up as order codes.
            if ((lookup.Transaction != null) && !string.IsNullOrEmpty(lookup.Transaction.Order)
                                     && !lookup.Transaction.Order.Equals(LIS.Properties.Resources.EmptyInvoiceFieldText)
                                     && !lookup.Transaction.Order.Equals(LIS.Properties.Resources.EmptyPaymentFieldText))
            {
                // The splash locks the parent form while the order code is looked up.
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110211), false, false, ParentFormState.Locked);

                using (var orderService = this.providerService.Create<OrderService>())
                {
                    lookup.Orders = orderService;
                    using (OrderRequisitionForm2 orderForm = new OrderRequisitionForm2())
                    {
                        // The lookup runs on a worker thread, and the splash is closed only after
                        // it returns.
                        int orderId = await Task.Run(new Func<int>(lookup.GetOrderIdByCode));

                        SplashHelper.CloseSplash(true);
                        // 0 means no order matched the code, so no order form opens, and the
                        // splash is already closed.
                        if (orderId != 0)
                        {
                            await orderForm.ShowOrder(this, LIS.Express.Forms.Orders.Enums.OrderEditSource.Default, orderId, true);
                            // The grid reloads only when the order form reports that the order was
                            // changed.
                            if (orderForm.Updated)
                            {
                                this.RefreshGrid();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the transactions of the selected transaction.
        /// </summary>
        private async void RefreshSelectedTransaction()
        {
            // With nothing selected this passes null on to FetchTransactionsAsync unchanged.
            TransactionSearchDTO transaction = this.GetSelectedTransactions().FirstOrDefault();
            await this.FetchTransactionsAsync(transaction);
        }

        /// <summary>
        /// Voids the selected transaction.
        /// </summary>
        private async void VoidSelectedTransaction()
        {
            TransactionSearchDTO transaction = this.GetSelectedTransactions().FirstOrDefault();
            if (transaction != null)
            {
                // The void runs through the selection's void command, which asks for the note and
                // reloads the grid itself once the void completes.
                this.VoidInvoicesItemClick(this, EventArgs.Empty);
                this.RefreshGrid();
            }
        }
    }
}
