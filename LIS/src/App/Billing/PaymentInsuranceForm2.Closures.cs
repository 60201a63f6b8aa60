/*
 * Nested helper classes for PaymentInsuranceForm2 that each carry a few fields and expose instance
 * methods used as predicates, selectors or actions over insurance payments and their charges. The
 * caller fills a helper's public fields first and then passes or calls its methods, so every
 * method reads state that must already be set. The filters test a payment's Id, OrderId, InvoiceId
 * or InvoiceCode against a captured list or set. The job classes open a service from the global
 * provider inside a using block, make one or two calls, and dispose it. Two lookup builders
 * configure a LookupEditor for adjustment and remark codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Common.Comments;

namespace App.Billing
{
    internal partial class PaymentInsuranceForm2
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Single-expression selectors with no state of their own, so one instance can supply
            /// any number of delegates.
            /// </summary>
            internal string GetImportedPaymentIdentifier(PaymentInsuranceDTO payment)
            {
                return payment.ImportedPaymentIdentifier;
            }

            /// <summary>
            /// Only a null Charges gives false; an empty charge list still counts as having
            /// charges.
            /// </summary>
            internal bool HasCharges(PaymentInsuranceDTO payment)
            {
                return payment.Charges != null;
            }

            internal IEnumerable<PaymentInsuranceChargesDTO> GetCharges(PaymentInsuranceDTO payment)
            {
                return payment.Charges;
            }

            internal IEnumerable<int> GetPaymentChargeDetailIds(PaymentInsuranceChargesDTO charge)
            {
                return charge.PaymentChargeDetailIds;
            }

            internal int GetTransactionId(TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }

            internal string GetPairValue(KeyValuePair<int, string> pair)
            {
                return pair.Value;
            }
        }

        /// <summary>
        /// Payments must be assigned before ApplyPostingRules runs; the list is passed to the rule
        /// service as it stands.
        /// </summary>
        private sealed class PaymentRunClosure
        {
            public List<PaymentInsuranceDTO> Payments;

            internal List<PaymentRuleMatch> ApplyPostingRules()
            {
                // A new rule service is created for each call and disposed after ApplyPostingRules
                // returns, so its matches are returned but the service is not kept.
                using (var ruleService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentPostingRuleServices>())
                {
                    return ruleService.ApplyPostingRules(Payments);
                }
            }
        }

        /// <summary>
        /// Matches a payment by its Id, not by any charge field; ChargeIds must be non-null and
        /// each call scans the list in order.
        /// </summary>
        private sealed class ChargeIdFilter
        {
            public List<int> ChargeIds;

            internal bool MatchesChargeId(PaymentInsuranceDTO payment)
            {
                return ChargeIds.Contains(payment.Id);
            }
        }

        /// <summary>
        /// relatedOrderId is not set by GetRelatedOrderId, which only returns the order it finds.
        /// The caller must store a non-null order id in relatedOrderId before calling GetPatientId,
        /// or Value throws InvalidOperationException.
        /// </summary>
        private sealed class ApplyPaymentContext
        {
            public TransactionService transactionService;
            public PaymentInsuranceDTO payment;
            public OrderService orderService;
            public int? relatedOrderId;

            internal int? GetRelatedOrderId()
            {
                // The payment's own Id is passed as the transaction id used to find the related
                // order, which may be null.
                return transactionService.GetRelatedOrderByTransactionId(payment.Id);
            }

            internal int GetPatientId()
            {
                return orderService.GetById(relatedOrderId.Value).PatientId;
            }
        }

        /// <summary>
        /// Resolves an order id from the payment's OrderCode; orderService and payment must both be
        /// set.
        /// </summary>
        private sealed class FirstInsuranceCapture
        {
            public OrderService orderService;
            public PaymentInsuranceDTO payment;

            internal int GetOrderIdByCode()
            {
                return orderService.GetByCode(payment.OrderCode);
            }
        }

        /// <summary>
        /// Two ways to collect transaction ids for a payment: by its OrderId, or by treating its Id
        /// as an invoice id.
        /// </summary>
        private sealed class FilterCapture
        {
            public TransactionService transactionService;
            public PaymentInsuranceDTO payment;
            public IList<int> transactionIds;

            internal IList<int> GetOrderTransactionIds()
            {
                return transactionService.GetTransactionsByOrder(payment.OrderId);
            }

            internal List<int> GetInvoiceTransactionIds()
            {
                // ToList copies the related transactions into a new list, so the caller may change
                // the result freely.
                return transactionService.GetRelatedTransactionsByInvoice(payment.Id).ToList();
            }
        }

        /// <summary>
        /// The same comment object is added to every id in orderIds in a single call, using an
        /// OrderService that is opened and disposed inside AddComment.
        /// </summary>
        private sealed class CommentPostContext
        {
            public IEnumerable<int> orderIds;
            public OrderInternalCommentDTO comment;

            internal void AddComment()
            {
                using (OrderService orderService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
                {
                    orderService.AddInternalComment(orderIds, comment);
                }
            }
        }

        private sealed class ChargeIdSetFilter
        {
            public List<int> chargeIdSet;

            /// <summary>
            /// Works like ChargeIdFilter: payment.Id is searched in a list, one linear scan per
            /// call.
            /// </summary>
            internal bool IsInChargeIdSet(PaymentInsuranceDTO payment)
            {
                return chargeIdSet.Contains(payment.Id);
            }
        }

        /// <summary>
        /// IsNotExcluded uses the HashSet's comparer on whole DTOs, so it matches by the DTO's
        /// equality, not by any one id. HasInvoiceId scans invoiceIds linearly.
        /// </summary>
        private sealed class InvoiceFilter
        {
            public HashSet<PaymentInsuranceDTO> excludedPayments;
            public List<int> invoiceIds;

            internal bool IsNotExcluded(PaymentInsuranceDTO payment)
            {
                return !excludedPayments.Contains(payment);
            }

            internal bool HasInvoiceId(PaymentInsuranceDTO payment)
            {
                return invoiceIds.Contains(payment.InvoiceId);
            }
        }

        private sealed class InvoiceCodeFilter
        {
            public HashSet<string> invoiceCodes;

            /// <summary>
            /// A null InvoiceCode matches only if the set itself holds null.
            /// </summary>
            internal bool HasInvoiceCode(PaymentInsuranceDTO payment)
            {
                return invoiceCodes.Contains(payment.InvoiceCode);
            }
        }

        /// <summary>
        /// ids is an IEnumerable, so Contains enumerates it again on every call; a deferred query
        /// behind it runs once per tested payment.
        /// </summary>
        private sealed class PaymentIdFilter
        {
            public IEnumerable<int> ids;

            internal bool IsIdListed(PaymentInsuranceDTO payment)
            {
                return ids.Contains(payment.Id);
            }

            internal bool IsIdAlsoListed(PaymentInsuranceDTO payment)
            {
                return ids.Contains(payment.Id);
            }
        }

        /// <summary>
        /// Same membership test on payment.Id as PaymentIdFilter, over its own ids field.
        /// </summary>
        private sealed class IdListFilter
        {
            public IEnumerable<int> ids;

            internal bool IsListedId(PaymentInsuranceDTO payment)
            {
                return ids.Contains(payment.Id);
            }

            internal bool IsListedIdAgain(PaymentInsuranceDTO payment)
            {
                return ids.Contains(payment.Id);
            }
        }

        private sealed class ChangeSet
        {
            public List<int> orderIds;

            /// <summary>
            /// Matches on the payment's OrderId, so all payments of an order in orderIds pass.
            /// </summary>
            internal bool HasOrderId(PaymentInsuranceDTO payment)
            {
                return orderIds.Contains(payment.OrderId);
            }
        }

        private sealed class InvoiceRebillJob
        {
            public List<int> invoiceIds;
            public List<int> secondaryInvoiceIds;
            public List<int> orderIds;

            /// <summary>
            /// Invoices are rebilled, together with the secondary invoices, before the order-level
            /// patient responsibility is updated. Both services stay open across both calls and are
            /// disposed in reverse order of creation.
            /// </summary>
            internal void RebillInvoices()
            {
                using (var responsabilityService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientResponsabilityService>())
                using (var invoiceService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceServices>())
                {
                    invoiceService.ReBillInvoicesAndUpdatePatientResponsabilityCharges(invoiceIds, secondaryInvoiceIds);
                    responsabilityService.UpdateOrderPatientResponsability(orderIds);
                }
            }
        }

        private sealed class PaymentUpdateJob
        {
            public List<PaymentInsuranceDTO> payments;

            internal void UpdateAllPayments()
            {
                using (var paymentService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentInsuranceService>())
                {
                    // Every change on the given payments is saved under the current user's id in
                    // one service call.
                    paymentService.UpdatePaymentsAllChanges(payments, UserAuthenticator.CurrentUserId);
                }
            }
        }

        private sealed class OverPaymentUpdateJob
        {
            public List<PaymentInsuranceDTO> payments;

            internal void ApplyOverPayments()
            {
                using (var paymentService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentInsuranceService>())
                {
                    // Sends the payments to the service's imported overpayment update under the
                    // current user's id.
                    paymentService.UpdateImportedOverPayments(payments, UserAuthenticator.CurrentUserId);
                }
            }
        }

        private sealed class AdjustmentCodeLoadState
        {
            public IQueryable<AdjusmentCodeDTO> codes;

            internal void BuildCodeLookup(LookupEditor<AdjusmentCodeDTO> lookup)
            {
                // The source key and the value member come from the same resource string. The
                // display member comes from another one, and two string columns show each code and
                // its description.
                lookup.SetSource(codes, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(160893))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn<string>(code => code.Code, null, null, null, null)
                    .AddColumn<string>(code => code.Description, null, null, null, null);
            }
        }

        /// <summary>
        /// Both predicate fields start null and are created from this instance's methods the first
        /// time they are needed, then reused on later calls.
        /// </summary>
        private sealed class ChargeCodeFilter
        {
            public string adjustmentCode;
            public string remarkCode;
            public Func<PaymentInsuranceChargesDTO, bool> adjustmentPredicate;
            public Func<PaymentInsuranceChargesDTO, bool> remarkPredicate;

            internal bool MatchesCodes(PaymentInsuranceDTO payment)
            {
                // An empty adjustmentCode passes this step without reading Charges. Example:
                // adjustmentCode "" and remarkCode "" return true, while adjustmentCode "" and
                // remarkCode "R1" return true only if some charge lists "R1". When either code is
                // set, Charges must be non-null or Any throws ArgumentNullException.
                if (string.IsNullOrEmpty(adjustmentCode) || payment.Charges.Any(adjustmentPredicate ?? (adjustmentPredicate = HasAdjustmentCode)))
                {
                    if (!string.IsNullOrEmpty(remarkCode))
                    {
                        return payment.Charges.Any(remarkPredicate ?? (remarkPredicate = HasRemarkCode));
                    }
                    return true;
                }
                return false;
            }

            internal bool HasAdjustmentCode(PaymentInsuranceChargesDTO charge)
            {
                // A charge whose AdjustmentCodesList is null never matches, so no exception is
                // raised for it.
                return (charge.AdjustmentCodesList != null) && charge.AdjustmentCodesList.Contains(adjustmentCode);
            }

            internal bool HasRemarkCode(PaymentInsuranceChargesDTO charge)
            {
                // Same null guard as HasAdjustmentCode, applied to the charge's remark code list.
                return (charge.RemarkCodesList != null) && charge.RemarkCodesList.Contains(remarkCode);
            }
        }

        private sealed class GridUpdateContext
        {
            public PaymentInsuranceForm2 Owner;
            public IEnumerable<int> InvoiceIds;

            /// <summary>
            /// Owner and InvoiceIds must be set before this runs, since it goes through the owning
            /// form's dataLoader.
            /// </summary>
            internal void LockInvoices()
            {
                // The rows have left the grid, so this form's locks on their invoices are released
                // in the invoice area (as PaymentPostingForm releases them).
                Owner.dataLoader.ReleaseLocks<LockedInvoiceDTO>(InvoiceIds, MIVITIX.Core.Shared.Enums.ConcurrenceArea.Invoice);
            }
        }

        private sealed class PaymentIdMatcher
        {
            public IEnumerable<int> ids;

            /// <summary>
            /// Same Id membership test as the other id filters, again enumerating ids on each call.
            /// </summary>
            internal bool IsListedPayment(PaymentInsuranceDTO payment)
            {
                return ids.Contains(payment.Id);
            }
        }

        private sealed class RemarkCodeLoadState
        {
            public IQueryable<RemarkCodeDTO> codes;

            internal void BuildRemarkLookup(LookupEditor<RemarkCodeDTO> lookup)
            {
                // Same lookup layout as BuildCodeLookup, built over remark codes instead of
                // adjustment codes.
                lookup.SetSource(codes, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(160893))
                    .SetValueMember(ResourceStrings.GetString2(82514))
                    .AddColumn<string>(code => code.Code, null, null, null, null)
                    .AddColumn<string>(code => code.Description, null, null, null, null);
            }
        }

        private sealed partial class ImportedPaymentLoader
        {
            public IEnumerable<int> PaymentIds;
            /// <summary>
            /// Service is assigned from outside rather than created here, so nothing in these
            /// fields disposes it.
            /// </summary>
            public PaymentInsuranceService Service;
        }
    }
}
