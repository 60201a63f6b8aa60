/*
 * Nested helper classes for the TransactionFilters billing grid, each holding the inputs for one
 * operation in public fields and exposing a method that runs it. Most calls go through the outer
 * form, using its providerService to create a service for a single call, or its selected
 * transactions. The operations load claim data for invoice ids, check EDI export info, rebill or
 * void invoices by billing type, set the sending status of transactions, and set up lookup editors
 * for remark and adjustment codes. Callers must fill in every field before calling the method,
 * because none of the classes checks for null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.CMS1500;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace App.Billing
{
    internal partial class TransactionFilters : GridForm
    {
        /// <summary>
        /// Builds a labelled message for one value as resource string, Label, resource string,
        /// value, resource string. A null Label or value adds nothing to the text, because string
        /// concatenation skips nulls.
        /// </summary>
        private sealed class FormattedMessage
        {
            public string Label;

            internal string Format(string value)
            {
                return ResourceStrings.GetString2(394621) + Label + ResourceStrings.GetString2(394642) + value + ResourceStrings.GetString2(360110);
            }
        }

        private sealed class BillingRequest
        {
            public TransactionFilters Workflow;
            public IEnumerable<int> InvoiceIds;

            /// <summary>
            /// Creates an insurance invoice service for this call only and disposes of it
            /// afterwards. ToList reads the whole result inside the using block, so the list is
            /// complete before the service is disposed.
            /// </summary>
            internal List<CMS1500> Load()
            {
                using (InvoiceInsuranceServices ws = Workflow.providerService.Create<InvoiceInsuranceServices>())
                {
                    return ws.GetCMS1500Data(InvoiceIds).ToList();
                }
            }
        }

        private sealed class EdiMissingInfoChecker
        {
            public InvoiceInsuranceService Service;
            public BillingRequest Loader;

            /// <summary>
            /// Sends the outer form's current grid selection, not the InvoiceIds in Loader, so the
            /// result follows whatever is selected when Check runs.
            /// </summary>
            internal List<RequiredResultDTO> Check()
            {
                return Service.CheckEdiExportMissingInfo(Loader.Workflow.GetSelectedTransactions());
            }
        }

        private sealed class InvoiceIdList
        {
            public List<int> Ids;
        }

        private sealed class ClaimIdList
        {
            public List<int> Ids;
        }

        private sealed class ClientDelinquencyClosure
        {
            public DateTime Date;
        }

        private sealed class PatientDelinquencyClosure
        {
            public DateTime Date;
        }

        private sealed class RemarkCodeLoadState
        {
            public IQueryable<RemarkCodeDTO> Query;

            /// <summary>
            /// Binds the query as the editor's source, uses the same resource key for the source
            /// and the value member, and adds Code and Description as string columns in that order.
            /// </summary>
            internal void FilterByCodeOrDescription(LookupEditor<RemarkCodeDTO> editor)
            {
                editor.SetSource(Query, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(160893))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn<string>(c => c.Code, null, null, null, null)
                    .AddColumn<string>(c => c.Description, null, null, null, null);
            }
        }

        private sealed class AdjustmentCodeLoadState
        {
            public IQueryable<AdjusmentCodeDTO> Query;

            /// <summary>
            /// Sets up the editor the same way as the remark code version, but for adjustment
            /// codes.
            /// </summary>
            internal void FilterByCodeOrDescription(LookupEditor<AdjusmentCodeDTO> editor)
            {
                editor.SetSource(Query, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(160893))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn<string>(c => c.Code, null, null, null, null)
                    .AddColumn<string>(c => c.Description, null, null, null, null);
            }
        }

        private sealed class BillingTrailLoader
        {
            public TransactionService Transactions;
            public TransactionSearchDTO Search;
            public List<int> Trail;

            /// <summary>
            /// Reads the billing trail for Search.Id only and returns it as a new list. The Trail
            /// field is not read or written here.
            /// </summary>
            internal List<int> Load()
            {
                return Transactions.GetBillingTrail(Search.Id).ToList();
            }
        }

        private sealed class PendingIdList
        {
            public IList<int> Ids;
        }

        private sealed class InvoiceRebiller
        {
            public List<TransactionSearchDTO> Transactions;
            public TransactionFilters Workflow;
            public IEnumerable<int> InvoiceIds;

            /// <summary>
            /// Compares against the BillTo of the first transaction in the list. If the list is
            /// empty, First throws InvalidOperationException.
            /// </summary>
            internal bool IsOtherBillTo(TransactionSearchDTO transaction)
            {
                return transaction.BillTo != Transactions.First().BillTo;
            }

            /// <summary>
            /// Each ReBill method sends the same InvoiceIds to the service for one billing type and
            /// returns the id list that the service gives back. The caller picks the method that
            /// matches the invoices' bill-to type.
            /// </summary>
            internal List<int> ReBillPatient()
            {
                using (InvoicePatientServices ws = Workflow.providerService.Create<InvoicePatientServices>())
                {
                    return ws.ReBillInvoices(InvoiceIds);
                }
            }

            internal List<int> ReBillInsurance()
            {
                using (InvoiceInsuranceServices ws = Workflow.providerService.Create<InvoiceInsuranceServices>())
                {
                    return ws.ReBillInvoices(InvoiceIds);
                }
            }

            internal List<int> ReBillClient()
            {
                using (InvoiceClientServices ws = Workflow.providerService.Create<InvoiceClientServices>())
                {
                    return ws.ReBillInvoices(InvoiceIds);
                }
            }
        }

        private sealed class SentStatusUpdater
        {
            public List<TransactionSearchDTO> Transactions;
            public InvoiceService Service;

            internal void Update()
            {
                // Sets BillingSendingStatus.Ready on each listed transaction id in one service
                // call.
                Service.UpdateSendingStatus(Transactions.Select(DelegateCache.Instance.GetTransactionId), BillingSendingStatus.Ready);
            }
        }

        private sealed class TransactionListAltContext
        {
            public List<TransactionSearchDTO> Transactions;
            public InvoiceService Service;

            internal void Update()
            {
                // The same as SentStatusUpdater, except that it sets BillingSendingStatus.NA.
                Service.UpdateSendingStatus(Transactions.Select(DelegateCache.Instance.GetTransactionId), BillingSendingStatus.NA);
            }
        }

        private sealed class AdjustmentState
        {
            public List<TransactionSearchDTO> Transactions;

            internal bool IsOtherBillTo(TransactionSearchDTO transaction)
            {
                // True when a transaction's BillTo differs from the first one in the list. An
                // empty list makes First throw.
                return transaction.BillTo != Transactions.First().BillTo;
            }
        }

        private sealed class InvoiceVoider
        {
            public List<BillingGroup<BillingType, IEnumerable<int>>> Groups;
            public TransactionFilters Workflow;
            public InternalCommentDTO Comment;

            /// <summary>
            /// Voids invoices by billing type in a fixed order: patient, then insurance, then
            /// client. Each type gets its own service, opened only when that type has ids. For
            /// example, groups holding only insurance ids lead to a single insurance service call.
            /// If a call throws, the types after it are not voided, and types already voided stay
            /// voided.
            /// </summary>
            internal void Void()
            {
                // Flattens the id lists of every patient group into one list, so each type needs
                // only one service call. The insurance and client steps below work the same way.
                List<int> patientIds = Groups.Where(DelegateCache.Instance.IsPatientGroup).SelectMany(DelegateCache.Instance.SelectPatientIds).ToList();

                if (patientIds.Any())
                {
                    using (InvoicePatientServices ws = Workflow.providerService.Create<InvoicePatientServices>())
                    {
                        ws.VoidInvoices(patientIds, Comment);
                    }
                }

                List<int> insuranceIds = Groups.Where(DelegateCache.Instance.IsInsuranceGroup).SelectMany(DelegateCache.Instance.SelectInsuranceIds).ToList();

                if (insuranceIds.Any())
                {
                    using (InvoiceInsuranceServices ws = Workflow.providerService.Create<InvoiceInsuranceServices>())
                    {
                        ws.VoidInvoices(insuranceIds, Comment);
                    }
                }

                List<int> clientIds = Groups.Where(DelegateCache.Instance.IsClientGroup).SelectMany(DelegateCache.Instance.SelectClientIds).ToList();

                if (clientIds.Any())
                {
                    using (InvoiceClientServices ws = Workflow.providerService.Create<InvoiceClientServices>())
                    {
                        ws.VoidInvoices(clientIds, Comment);
                    }
                }
            }
        }

        private sealed partial class DocumentContext
        {
            public List<TransactionSearchDTO> Searches;
            public TransactionService Service;
        }
    }
}
