using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class PerDiemTransactionsForm : ScannerForm
    {
        /// <summary>
        /// The search fields read by BuildFilters; each predicate is added only when its field has
        /// a value.
        /// </summary>
        private sealed class SearchCriteria
        {
            public PerDiemTransactionsForm Owner;
            public string Code;
            public List<string> Types;
            public List<int> ClientIds;
            public DateTime? FromDate;
            public DateTime? ToDate;

            internal bool IsOnOrAfterFromDate(TransactionSearchPerDiemDTO transaction)
            {
                return transaction.Date.Date >= FromDate.Value.Date;
            }

            internal bool IsOnOrBeforeToDate(TransactionSearchPerDiemDTO transaction)
            {
                return transaction.Date.Date <= ToDate.Value.Date;
            }

            internal bool MatchesCode(TransactionSearchPerDiemDTO transaction)
            {
                return transaction.Code != null && transaction.Code.IndexOf(Code, StringComparison.OrdinalIgnoreCase) >= 0;
            }

            internal bool MatchesClient(TransactionSearchPerDiemDTO transaction)
            {
                return ClientIds.Contains(transaction.ClientId);
            }

            internal bool MatchesType(TransactionSearchPerDiemDTO transaction)
            {
                return Types.Contains(transaction.Type);
            }

            /// <summary>
            /// Once transactions were set on the form, the base filter keeps only those loaded
            /// transactions (same id and type, as HasMatchingTransaction matches them).
            /// </summary>
            internal bool IsSameTransaction(TransactionSearchPerDiemDTO transaction)
            {
                return Owner.loadedTransactions.Any(new TransactionMatchFilter { transaction = transaction }.IsSameIdAndType);
            }
        }

        /// <summary>
        /// The void comment and the invoices and clients it concerns; the comment is added to each
        /// client as a billing internal comment.
        /// </summary>
        private sealed class InternalCommentAdder
        {
            public string Comment;
            public List<int> InvoiceIds;
            public List<int> ClientIds;
            public ClientService ClientService;

            internal void AddInternalCommentToClients()
            {
                ClientService.AddInternalComment(ClientIds, new ClientInternalCommentDTO
                {
                    Origin = LocationType.Billing,
                    Date = DateTime.Now,
                    EmployeeId = UserAuthenticator.CurrentUserId,
                    Text = Comment
                });
            }
        }

        /// <summary>
        /// Voids the per diem invoices collected in CommentState.
        /// </summary>
        private sealed class InvoiceHandler
        {
            public InternalCommentAdder CommentState;
            public InvoicePerDiemService InvoiceService;

            internal void VoidInvoices()
            {
                InvoiceService.VoidInvoice(CommentState.InvoiceIds);
            }
        }

        /// <summary>
        /// Blocks the clients with the comment entered, as BillingController blocks clients.
        /// </summary>
        private sealed class CommentRequest
        {
            public string Comment;
            public List<int> ClientIds;

            internal void BlockClientsWithComment()
            {
                using (var clientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>())
                {
                    clientService.BlockClients(ClientIds, new ClientInternalCommentDTO
                    {
                        Origin = LocationType.Billing,
                        Date = DateTime.Now,
                        EmployeeId = UserAuthenticator.CurrentUserId,
                        Text = Comment
                    });
                }
            }
        }

        private sealed partial class BillingRun
        {
            /// <summary>
            /// Marks the run's invoices as pending to be sent.
            /// </summary>
            internal void UpdateSendingStatusPending()
            {
                InvoiceService.UpdateSendingStatus(ClientIds, BillingSendingStatus.Pending);
            }
        }

        /// <summary>
        /// Marks the listed per diem invoices as sent.
        /// </summary>
        private sealed class SentSendingStatusUpdate
        {
            public List<int> ClientIds;

            internal void UpdateSendingStatusSent()
            {
                using (var invoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePerDiemService>())
                {
                    invoiceService.UpdateSendingStatus(ClientIds, BillingSendingStatus.Sent);
                }
            }
        }
    }
}
