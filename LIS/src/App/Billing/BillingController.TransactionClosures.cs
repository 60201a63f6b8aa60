/*
 * Nested helper classes for the billing controller, each holding fields that the caller fills in
 * before calling its method, which then serves as a predicate, a projection or a single service
 * call. Some helpers build their own service from the provider inside a using block, so each call
 * gets a fresh service that is disposed right after. Others work on a service the caller assigns,
 * and leave its disposal to that caller. Filters and lookups match transactions by Id. Fields must
 * be set before a method runs, because a null field raises a NullReferenceException on first use.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.CMS1500;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class BillingController : ScannerForm
    {
        private sealed class TransactionIdLoader
        {
            public List<int> InvoiceIds;

            /// <summary>
            /// Marks every invoice in InvoiceIds as NotSent in one service call; the service exists
            /// only for this call.
            /// </summary>
            internal void SetSendingStatusUnsent()
            {
                using (var iService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceService>())
                {
                    iService.UpdateSendingStatus(InvoiceIds, BillingSendingStatus.NotSent);
                }
            }
        }

        private sealed class DocumentIdsContext
        {
            public List<int> InvoiceIds;

            /// <summary>
            /// Same flow as the unsent helper but writes Sent, so the two differ only in the status
            /// value passed.
            /// </summary>
            internal void SetSendingStatusSent()
            {
                using (var iService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceService>())
                {
                    iService.UpdateSendingStatus(InvoiceIds, BillingSendingStatus.Sent);
                }
            }
        }

        private sealed class LoadContext
        {
            public List<string> TransactionCodes;
            public HashSet<int> ExcludedIds;

            /// <summary>
            /// Opens a transaction service per call and returns the lookup result for all
            /// TransactionCodes once the service is disposed.
            /// </summary>
            internal List<TransactionSearchDTO> FetchTransactionsByCode()
            {
                using (var tService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TransactionServices>())
                {
                    return tService.GetTransactionByCode(TransactionCodes);
                }
            }

            /// <summary>
            /// Keeps a transaction only when its Id is absent from the hash set; with ExcludedIds
            /// {3, 7}, Id 7 gives false and Id 4 gives true.
            /// </summary>
            internal bool IsNotExcluded(TransactionSearchDTO transaction)
            {
                return !ExcludedIds.Contains(transaction.Id);
            }
        }

        private sealed class ChunkedLoadContext
        {
            public HashSet<int> ExcludedIds;

            /// <summary>
            /// Same exclusion rule as LoadContext, with no fetch of its own, so the caller supplies
            /// the transactions.
            /// </summary>
            internal bool IsNotExcluded(TransactionSearchDTO transaction)
            {
                return !ExcludedIds.Contains(transaction.Id);
            }
        }

        private sealed class PendingSearch
        {
            public IEnumerable<string> TransactionCodes;

            internal List<TransactionSearchDTO> FetchTransactionsByCode()
            {
                // A new service is created and disposed on each call, so repeated calls do not
                // share a connection or state.
                using (var tService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TransactionServices>())
                {
                    return tService.GetTransactionByCode(TransactionCodes);
                }
            }
        }

        private sealed class NewTransactionFilter
        {
            public TransactionSearchDTO Target;

            /// <summary>
            /// Target is read at each call, so reassigning it changes which items match in later
            /// calls.
            /// </summary>
            internal bool MatchesTargetId(TransactionSearchDTO x)
            {
                return x.Id == Target.Id;
            }
        }

        private sealed class SelectedTransactionFilter
        {
            public TransactionSearchDTO Target;

            internal bool MatchesTargetId(TransactionSearchDTO x)
            {
                return x.Id == Target.Id;
            }
        }

        private sealed class TransactionContext
        {
            public TransactionSearchDTO Transaction;

            internal bool MatchesTransactionId(TransactionSearchDTO x)
            {
                return x.Id == Transaction.Id;
            }
        }

        private sealed class FirstTransactionFinder
        {
            public TransactionService TransactionService;
            public TransactionContext Matcher;

            /// <summary>
            /// Loads the whole search list and scans it, returning null when no row has the
            /// matcher's transaction Id.
            /// </summary>
            internal TransactionSearchDTO FindFirstMatchingTransaction()
            {
                var tSearch = TransactionService.GetAllTransactionSearch();
                return tSearch.FirstOrDefault(x => x.Id == Matcher.Transaction.Id);
            }
        }

        private sealed class TransactionReplacer
        {
            public BillingController Owner;
            public List<int> AllowedIds;

            /// <summary>
            /// Swaps the controller's selected rows for fresh copies of every allowed transaction.
            /// </summary>
            internal void ReplaceFilteredTransactions()
            {
                using (var tService = Owner.providerService.Create<TransactionService>())
                {
                    var tSearch = tService.GetAllTransactionSearch();
                    // Only rows whose Id is in AllowedIds are kept; List.Contains is a linear scan
                    // per row.
                    var res = tSearch.Where(x => AllowedIds.Contains(x.Id)).ToList();
                    // Removal must come before AddRange, or the fresh rows would be removed as
                    // well; with selected Ids [1, 2, 5] and AllowedIds [2, 5], the list becomes
                    // [1] and then [1, 2, 5], with 2 and 5 now at the end.
                    Owner.selectedTransactions.RemoveAll(IsAllowedId);
                    Owner.selectedTransactions.AddRange(res);
                }
            }

            internal bool IsAllowedId(TransactionSearchDTO x)
            {
                return AllowedIds.Contains(x.Id);
            }
        }

        private sealed class IdContainsFilter
        {
            public List<int> Ids;

            /// <summary>
            /// Linear List.Contains check; a duplicate Id in Ids does not change the result.
            /// </summary>
            internal bool ContainsId(TransactionSearchDTO x)
            {
                return Ids.Contains(x.Id);
            }
        }

        private sealed class IdListHolder
        {
            public IList<int> InvoiceIds;
        }

        private sealed class BatchRemovalContext
        {
            public TransactionSearchDTO Transaction;
            public TransactionService TransactionService;

            internal List<int> GetBillingTrailIds()
            {
                // ToList reads the trail at once, so later changes to the sequence the service
                // returned do not affect the result.
                return TransactionService.GetBillingTrail(Transaction.Id).ToList();
            }
        }

        private sealed class BatchContext
        {
            public List<int> Ids;
        }

        private sealed class BillingContext
        {
            public List<TransactionSearchDTO> Transactions;
            public BillingController Owner;
            public List<int> InvoiceIds;

            /// <summary>
            /// Compares each row's BillTo with the first transaction's using ==; for values A, A, B
            /// only the B row returns true, and an empty list makes First throw.
            /// </summary>
            internal bool HasDifferentBillTo(TransactionSearchDTO x)
            {
                return !(x.BillTo == Transactions.First().BillTo);
            }

            /// <summary>
            /// Sends InvoiceIds to the patient service for rebilling and returns the Id list that
            /// service produces.
            /// </summary>
            internal List<int> ReBillPatientInvoices()
            {
                using (var iService = Owner.providerService.Create<InvoicePatientServices>())
                {
                    return iService.ReBillInvoices(InvoiceIds);
                }
            }

            /// <summary>
            /// Same rebilling flow as the patient method, but routed to the insurance service.
            /// </summary>
            internal List<int> ReBillInsuranceInvoices()
            {
                using (var iService = Owner.providerService.Create<InvoiceInsuranceServices>())
                {
                    return iService.ReBillInvoices(InvoiceIds);
                }
            }
        }

        private sealed class BillToFilter
        {
            public List<TransactionSearchDTO> Transactions;

            internal bool HasDifferentBillTo(TransactionSearchDTO x)
            {
                return !(x.BillTo == Transactions.First().BillTo);
            }
        }

        private sealed class CommentContext
        {
            public List<TransactionSearchDTO> Transactions;
            public InternalCommentDTO Comment;
            public InvoiceService InvoiceService;

            internal void VoidInvoicesWithComment()
            {
                // Projects each transaction through the shared DelegateCache delegate and voids
                // the results with one comment; the service is assigned from outside and is not
                // disposed here.
                InvoiceService.VoidInvoices(Transactions.Select(DelegateCache.Instance.GetIdForMatch), Comment);
            }
        }

        private sealed class CaseSelectionHolder
        {
            public List<TransactionSearchDTO> Transactions;
            public TransactionService TransactionService;

            internal IEnumerable<int> GetTransactionDocumentIds()
            {
                // Uses only the first transaction's documents, and First throws on an empty list;
                // the Select is lazy, so GetDocumentId runs when the caller enumerates.
                return TransactionService.GetTransactionDocuments(Transactions.First().Id).Select(DelegateCache.Instance.GetDocumentId);
            }
        }

        private sealed class TransactionCaseIdLoader
        {
            public List<TransactionSearchDTO> Transactions;
            public TransactionService TransactionService;

            internal IEnumerable<int> GetTransactionCaseIds()
            {
                // Reads the cases for the first transaction only and maps them to case Ids lazily
                // through the shared delegate.
                IList<TransactionCaseDTO> cases = TransactionService.GetTransactionCases(Transactions.First().Id);
                return cases.Select(DelegateCache.Instance.GetCaseId);
            }
        }

        private sealed class BlockPatientsByFilterClosure
        {
            public IEnumerable<int> Ids;
        }

        private sealed class Cms1500ReportLoader
        {
            public BillingController Owner;
            public IEnumerable<int> InvoiceIds;

            internal List<CMS1500> GetCms1500Reports()
            {
                using (var iService = Owner.providerService.Create<InvoiceInsuranceServices>())
                {
                    // ToList runs inside the using block so the report data is fully read before
                    // the service is disposed.
                    return iService.GetCMS1500Data(InvoiceIds).ToList();
                }
            }
        }

        private sealed class EdiMissingInfoChecker
        {
            public InvoiceInsuranceService InsuranceService;
            public Cms1500ReportLoader Loader;

            internal List<RequiredResultDTO> GetEdiExportMissingInfo()
            {
                // Reaches the controller through the loader's Owner and checks its current
                // transactions for missing EDI export data.
                return InsuranceService.CheckEdiExportMissingInfo(Loader.Owner.GetTransactions());
            }
        }

        private sealed class OrderIdResolver
        {
            public OrderService OrderService;
            public TransactionSearchDTO Transaction;

            internal int GetOrderId()
            {
                // Resolves the order by the code held in Transaction.Order and returns its integer
                // Id.
                return OrderService.GetByCode(Transaction.Order);
            }
        }

        private sealed partial class EdiValidationContext
        {
            public BillingController Owner;
            public InvoiceInsuranceService InsuranceService;
        }
    }
}
