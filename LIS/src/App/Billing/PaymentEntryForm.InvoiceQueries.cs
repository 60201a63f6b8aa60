namespace App.Billing
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
    using MIVITIX.LIS.Environment;

    internal partial class PaymentEntryForm : ScannerForm
    {
        /// <summary>
        /// Looks up an invoice id from its scanned code; zero means no match.
        /// </summary>
        private Task<int> CountMatchesAsync(string invoiceCode)
        {
            return Task.Run(() =>
            {
                using var paymentClientServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentClientServices>();

                return paymentClientServices.GetInvoiceIdbyCode(invoiceCode);
            });
        }

        /// <summary>
        /// Fetches the client payment rows of the given invoices on a pool thread.
        /// </summary>
        private Task<IList<PaymentClientDTO>> FetchInvoicesInfoAsync(IList<int> invoiceIds)
        {
            return Task.Run(() =>
            {
                using var paymentClientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentClientService>();

                return paymentClientService.GetInvoicesInfo(invoiceIds);
            });
        }

        /// <summary>
        /// Reloads the client payment rows of the invoices listed in the grid.
        /// </summary>
        private sealed class ClientLoadContext
        {
            public PaymentClientService Service;
            public List<int> InvoiceIds;

            internal IList<PaymentClientDTO> Fetch()
            {
                return Service.GetInvoicesInfo(InvoiceIds);
            }

            internal bool Matches(PaymentClientDTO payment)
            {
                return InvoiceIds.Contains(payment.Id);
            }
        }

        /// <summary>
        /// Loads the ids of the transactions related to the first selected payment row; with no
        /// selection First throws InvalidOperationException.
        /// </summary>
        private sealed class FilterContext
        {
            public PaymentEntryForm Owner;
            public List<int> Ids;

            internal List<int> Load()
            {
                using var paymentClientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentClientService>();

                return paymentClientService.GetRelatedTransactionsIds(Owner.paymentGrid.GetRowIds().First());
            }
        }

        /// <summary>
        /// Flags grid rows whose client differs from the first row's client; an empty list makes
        /// First throw.
        /// </summary>
        private sealed class ClientIdMismatchFilter
        {
            public List<PaymentClientDTO> Payments;

            internal bool IsOtherClient(PaymentClientDTO payment)
            {
                return payment.ClientId != Payments.First().ClientId;
            }
        }

        private sealed class ClientFilterSet
        {
            public List<PaymentClientDTO> Payments;
            public IEnumerable<int> InvoiceIds;

            internal bool IsOtherClientPayment(PaymentClientDTO payment)
            {
                return payment.ClientId != Payments.First().ClientId;
            }

            internal bool IsInvoiceSelected(PaymentClientDTO payment)
            {
                return InvoiceIds.Contains(payment.Id);
            }
        }

        private sealed class ReferencedIdFilter
        {
            public List<int> Ids;

            internal bool MatchesId(PaymentClientDTO payment)
            {
                return Ids.Contains(payment.Id);
            }
        }

        private sealed class CreditContext
        {
            public List<int> Ids;

            internal bool MatchesId(PaymentClientDTO payment)
            {
                return Ids.Contains(payment.Id);
            }
        }

        private sealed class ClientCreditContext
        {
            public int ClientId;

            internal bool MatchesClient(PaymentClientDTO payment)
            {
                return payment.ClientId == ClientId;
            }
        }

        private sealed class LoadedIdFilter
        {
            public List<int> Ids;

            internal bool MatchesId(PaymentClientDTO payment)
            {
                return Ids.Contains(payment.Id);
            }
        }

        private sealed class PaidInvoiceSelection
        {
            public List<int> Ids;

            internal bool MatchesId(PaymentClientDTO payment)
            {
                return Ids.Contains(payment.Id);
            }
        }
    }
}
