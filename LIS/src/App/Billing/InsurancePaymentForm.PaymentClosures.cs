/*
 * Nested helper classes of the insurance payment form, each holding a few public fields and one or
 * more small methods that serve as predicates, lookup builders or service calls. Filters and match
 * scopes test a PaymentInsuranceDTO against stored codes, ids or a target payment. The other
 * classes wrap PaymentInsuranceService or InvoiceInsuranceService calls to save payment edits and
 * to load invoice info, imported transactions, editable transactions and pending-review invoice
 * ids. Service, list and target fields are used without null checks, so callers must assign them
 * before calling a method.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class InsurancePaymentForm : ScannerForm
    {
        #region Edit Transactions

        /// <summary>
        /// Saves every post-payment change in Payments and PaymentInfo under the current user. It
        /// creates its own PaymentInsuranceService through the global provider service, and the
        /// using block disposes that service once the update returns or throws.
        /// </summary>
        private sealed class PaymentInfoHolder
        {
            public List<PaymentInsuranceDTO> Payments;
            public PaymentInfoDTO PaymentInfo;

            internal void ApplyPaymentUpdates()
            {
                using (var paymentService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentInsuranceService>())
                {
                    paymentService.UpdatePostPaymentsAllChanges(Payments, PaymentInfo, UserAuthenticator.CurrentUserId);
                }
            }
        }

        /// <summary>
        /// Makes the same update as PaymentInfoHolder but with a service the caller supplies. It
        /// never disposes PaymentService, so disposing it stays with the caller.
        /// </summary>
        private sealed class PaymentServiceClosure
        {
            public List<PaymentInsuranceDTO> Payments;
            public PaymentInsuranceService PaymentService;
            public PaymentInfoDTO PaymentInfo;

            internal void ApplyPaymentChanges()
            {
                PaymentService.UpdatePostPaymentsAllChanges(Payments, PaymentInfo, UserAuthenticator.CurrentUserId);
            }
        }

        /// <summary>
        /// Binds AdjustmentCodes to a lookup editor and shows Code and Description as columns. The
        /// same resource string goes to SetSource and SetValueMember, and another names the display
        /// member.
        /// </summary>
        private sealed class AdjustmentCodeLoadContext
        {
            public IQueryable<AdjusmentCodeDTO> AdjustmentCodes;

            internal void BuildSortedAdjustmentCodes(LookupEditor<AdjusmentCodeDTO> editor)
            {
                var lookup = editor
                    .SetSource(AdjustmentCodes, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(160893))
                    .SetValueMember(ResourceStrings.GetString2(82514));

                lookup.AddColumn(p => p.Code);
                lookup.AddColumn(p => p.Description);
            }
        }

        /// <summary>
        /// Does the same binding as AdjustmentCodeLoadContext, but for RemarkCodeDTO items.
        /// </summary>
        private sealed class RemarkCodeLoadContext
        {
            public IQueryable<RemarkCodeDTO> RemarkCodes;

            internal void BuildSortedRemarkCodes(LookupEditor<RemarkCodeDTO> editor)
            {
                var lookup = editor
                    .SetSource(RemarkCodes, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ResourceStrings.GetString2(160893))
                    .SetValueMember(ResourceStrings.GetString2(82514));

                lookup.AddColumn(p => p.Code);
                lookup.AddColumn(p => p.Description);
            }
        }

        #endregion

        /// <summary>
        /// A payment passes if each non-empty code appears on at least one of its charges, and a
        /// null or empty code skips that test. With AdjustmentCode empty and RemarkCode "R", only
        /// payments with a charge listing "R" pass. The two codes may be found on different charges
        /// of the same payment.
        /// </summary>
        private sealed class ChargeCodeFilter
        {
            public string AdjustmentCode;
            public string RemarkCode;

            internal bool MatchesChargeCodes(PaymentInsuranceDTO payment)
            {
                if (string.IsNullOrEmpty(AdjustmentCode) || payment.Charges.Any(HasAdjustmentCode))
                {
                    if (!string.IsNullOrEmpty(RemarkCode))
                    {
                        return payment.Charges.Any(HasRemarkCode);
                    }
                    return true;
                }
                return false;
            }

            /// <summary>
            /// A charge whose AdjustmentCodesList is null counts as not matching, so it does not
            /// throw.
            /// </summary>
            internal bool HasAdjustmentCode(PaymentInsuranceChargesDTO charge)
            {
                if (charge.AdjustmentCodesList != null)
                {
                    return charge.AdjustmentCodesList.Contains(AdjustmentCode);
                }
                return false;
            }

            /// <summary>
            /// As in HasAdjustmentCode, a null RemarkCodesList counts as no match.
            /// </summary>
            internal bool HasRemarkCode(PaymentInsuranceChargesDTO charge)
            {
                if (charge.RemarkCodesList != null)
                {
                    return charge.RemarkCodesList.Contains(RemarkCode);
                }
                return false;
            }
        }

        /// <summary>
        /// Works as a predicate over payments. PaymentIds is searched again for each payment
        /// tested.
        /// </summary>
        private sealed class PaymentIdFilter
        {
            public IEnumerable<int> PaymentIds;

            internal bool IsSelectedPayment(PaymentInsuranceDTO payment)
            {
                return PaymentIds.Contains(payment.Id);
            }
        }

        private sealed class InvoiceInsuranceClosure
        {
            public InvoiceInsuranceService InvoiceService;

            /// <summary>
            /// Copies the service result into a List, so the query runs once, here.
            /// </summary>
            internal List<int> GetPendingReviewInvoiceIds()
            {
                return InvoiceService.GetInvoicesIdsWithPendingReviewPayments().ToList();
            }
        }

        /// <summary>
        /// Loads invoice info for the InvoiceIds held in this scope.
        /// </summary>
        private sealed class InvoiceInfoScope
        {
            public List<int> InvoiceIds;
            public PaymentInsuranceService PaymentService;

            internal IList<PaymentInsuranceDTO> GetInvoiceInfos()
            {
                return PaymentService.GetInvoicesInfo(InvoiceIds);
            }
        }

        /// <summary>
        /// Matches on Id alone, so PaymentIdentifier is ignored.
        /// </summary>
        private sealed class MatchingPaymentIdScope
        {
            public PaymentInsuranceDTO TargetPayment;

            internal bool MatchesPaymentId(PaymentInsuranceDTO payment)
            {
                return payment.Id == TargetPayment.Id;
            }
        }

        #region Import Methods

        private sealed class ImportedTransactionsScope
        {
            public IEnumerable<int> PaymentIds;
            public PaymentInsuranceService PaymentService;

            /// <summary>
            /// Converts PaymentIds to a list before the call and asks the service for imported
            /// transactions with the BalanceExceeded hold criterion.
            /// </summary>
            internal List<PaymentInsuranceDTO> GetImportedTransactions()
            {
                return PaymentService.GetImportedTransactions(PaymentIds.ToList(), BillingHoldCriteria.BalanceExceeded).ToList();
            }
        }

        /// <summary>
        /// Holds selection state that RefreshClosure reads through its Selection field. Workflow
        /// points back to the form, which supplies the invoice and transaction settings.
        /// </summary>
        private sealed class ApplyInvoicesClosure
        {
            public IEnumerable<int> PaymentIds;
            public InsurancePaymentForm Workflow;
            public List<int> ImportedPaymentIds;
            public List<int> InvoiceIds;

            internal bool IsSelectedTransaction(PaymentInsuranceDTO payment)
            {
                return PaymentIds.Contains(payment.Id);
            }
        }

        private sealed class RefreshClosure
        {
            public PaymentInsuranceService PaymentService;
            public ApplyInvoicesClosure Selection;

            internal PaymentInsuranceEditabledDTO GetEditableTransactions()
            {
                // The form's selectedInvoiceId, transactionType and isUpdate are read when this
                // method runs, so it uses their values at that moment, not values saved earlier.
                return PaymentService.GetEditableTransactions(Selection.Workflow.selectedInvoiceId, Selection.Workflow.transactionType, Selection.Workflow.isUpdate);
            }

            internal List<PaymentInsuranceDTO> GetImportedPayments()
            {
                // Makes the same call as ImportedTransactionsScope, but passes ImportedPaymentIds
                // unchanged.
                return PaymentService.GetImportedTransactions(Selection.ImportedPaymentIds, BillingHoldCriteria.BalanceExceeded).ToList();
            }

            internal IList<PaymentInsuranceDTO> GetInvoicePayments()
            {
                return PaymentService.GetInvoicesInfo(Selection.InvoiceIds);
            }
        }

        #endregion

        private sealed class PaymentIdentityMatchScope
        {
            public PaymentInsuranceDTO TargetPayment;

            /// <summary>
            /// Both Id and PaymentIdentifier must be equal. A payment with the same Id but a
            /// different identifier does not match.
            /// </summary>
            internal bool MatchesPaymentIdentity(PaymentInsuranceDTO payment)
            {
                return payment.Id == TargetPayment.Id && payment.PaymentIdentifier == TargetPayment.PaymentIdentifier;
            }
        }

        private sealed class PaymentIdentityCheckScope
        {
            public PaymentInsuranceDTO TargetPayment;

            /// <summary>
            /// Gives the same result as MatchesPaymentIdentity. The identifiers are compared only
            /// after the Ids are found equal.
            /// </summary>
            internal bool MatchesPaymentIdentityChecked(PaymentInsuranceDTO payment)
            {
                if (payment.Id == TargetPayment.Id)
                {
                    return payment.PaymentIdentifier == TargetPayment.PaymentIdentifier;
                }
                return false;
            }
        }

        private sealed class PaymentIdMatchScope
        {
            public PaymentInsuranceDTO TargetPayment;

            internal bool MatchesPaymentIdOnly(PaymentInsuranceDTO payment)
            {
                return payment.Id == TargetPayment.Id;
            }
        }

        private sealed class PendingReviewIdsScope
        {
            public InvoiceInsuranceService InvoiceService;

            internal List<int> GetPendingReviewIds()
            {
                return InvoiceService.GetInvoicesIdsWithPendingReviewPayments().ToList();
            }
        }

        /// <summary>
        /// Only holds the pending-review invoice ids and has no methods.
        /// </summary>
        private sealed class InvoiceIdsContext
        {
            public List<int> PendingReviewIds;
        }
    }
}
