/*
 * Small holder classes, each keeping the form or the values a single method needs, so that method
 * can be passed around as a delegate or callback. Some set the grid's scanner state from a flag or
 * a plug-and-play event. Some query PaymentPatientService for invoice, patient or
 * related-transaction data, and PaymentSaver posts or updates payments and then refreshes the
 * billing status of the linked orders. Others are predicates for filtering PaymentPatientDTO lists
 * by patient or id, or ask the form's paymentState about invoice locks. The async state machine
 * links transaction cases for the grid's selected rows. Every field must be set before the method
 * that reads it is called.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class PaymentPostingForm : ScannerForm
    {
        /// <summary>
        /// Lock area passed to GetLockOwners and ReleaseLocks below; the GetLockedIds call in
        /// ExcludedIdsClosure does not take an area.
        /// </summary>
        private const ConcurrenceArea LockedInvoicesArea = (ConcurrenceArea)32;

        /// <summary>
        /// Maps IsPrimary to the grid's ScannerState: true gives SortOrder2.Ascending, false gives
        /// SortOrder2.Descending.
        /// </summary>
        private sealed class GridStatusUpdater
        {
            public PaymentPostingForm Owner;
            public bool IsPrimary;

            internal void ApplyStatus()
            {
                LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity expressGridEditEntity = Owner.expressGrid;

                SortOrder2 status;

                if (IsPrimary)
                {
                    status = SortOrder2.Ascending;
                }
                else
                {
                    status = SortOrder2.Descending;
                }
                expressGridEditEntity.ScannerState = status;
            }
        }

        /// <summary>
        /// Only PnPEventType.Attached sets ScannerState to Ascending; every other event type, not
        /// just a detach, sets Descending.
        /// </summary>
        private sealed class PnPStatusUpdater
        {
            public PaymentPostingForm Owner;
            public MIVITIX.LIS.Zebra.Scanners.Enums.PnPEventType EventType;

            internal void ApplyPnPStatus()
            {
                Owner.expressGrid.ScannerState = EventType == MIVITIX.LIS.Zebra.Scanners.Enums.PnPEventType.Attached ? SortOrder2.Ascending : SortOrder2.Descending;
            }
        }

        /// <summary>
        /// Pairs one patient id with a credit amount: MatchesPatient tests a payment's PatientId,
        /// and ApplyCredit replaces AvailableCredit with Credit rather than adding to it.
        /// </summary>
        private sealed class CellChangeContext
        {
            public int PatientId;
            public decimal Credit;

            internal bool MatchesPatient(PaymentPatientDTO payment)
            {
                return payment.PatientId == PatientId;
            }

            internal void ApplyCredit(PaymentPatientDTO payment)
            {
                payment.AvailableCredit = Credit;
            }
        }

        private sealed class InvoiceInfoFetcher
        {
            public List<int> InvoiceIds;

            /// <summary>
            /// Resolves the provider service from the global configuration on each call and returns
            /// the service's info for InvoiceIds as given.
            /// </summary>
            internal IList<PaymentPatientDTO> FetchInvoicesInfo()
            {
                return GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentPatientService>().GetInvoicesInfo(InvoiceIds);
            }
        }

        private sealed class PaymentPostingRunner
        {
            public PaymentPostingForm Owner;
            public IList<PaymentPatientDTO> Payments;

            /// <summary>
            /// Rows are bound first and the view refreshed afterwards, so the patients grid redraws
            /// with the new Payments list.
            /// </summary>
            internal void PostPayments()
            {
                Owner.patients.BindRows(Payments);
                Owner.patients.RefreshView();
            }
        }

        private sealed class InvoicesInfoQuery
        {
            public IList<int> InvoiceIds;

            internal IList<PaymentPatientDTO> QueryInvoicesInfo()
            {
                // The using declaration disposes the service when the method returns, after
                // GetInvoicesInfo has produced its result.
                using var paymentPatientsServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentPatientService>();

                return paymentPatientsServices.GetInvoicesInfo(InvoiceIds);
            }
        }

        private sealed class CountLoader
        {
            public string InvoiceCode;

            /// <summary>
            /// Looks up one invoice id from InvoiceCode through PaymentPatientServices, a different
            /// service type from the PaymentPatientService used elsewhere here.
            /// </summary>
            internal int QueryInvoiceId()
            {
                using var paymentPatientsServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentPatientServices>();

                return paymentPatientsServices.GetInvoiceIdbyCode(InvoiceCode);
            }
        }

        private sealed class PatientInvoicesQuery
        {
            public List<int> PatientInvoiceIds;

            internal IList<PaymentPatientDTO> QueryPatientInvoicesInfo()
            {
                using var paymentPatientsServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentPatientService>();

                return paymentPatientsServices.GetInvoicesInfo(PatientInvoiceIds);
            }

            /// <summary>
            /// Matches the DTO's Id, not its PatientId, against PatientInvoiceIds with a linear
            /// List.Contains.
            /// </summary>
            internal bool ContainsInvoice(PaymentPatientDTO payment)
            {
                return PatientInvoiceIds.Contains(payment.Id);
            }
        }

        private sealed class RelatedTransactionsQuery
        {
            public PaymentPostingForm Owner;
            public List<int> RelatedIds;

            internal List<int> QueryRelatedTransactionIds()
            {
                using var paymentPatientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentPatientService>();

                // Uses only the first row id of the patients grid; First throws
                // InvalidOperationException when the grid has no rows.
                return paymentPatientService.GetRelatedTransactionsIds(Owner.patients.GetRowIds().First());
            }
        }

        private sealed class PaymentSaver
        {
            public List<PaymentPatientDTO> Payments;
            public PaymentPostingForm Owner;

            /// <summary>
            /// Order ids are fetched from the payments' invoice ids before posting and materialized
            /// with ToList, so the same list goes to PostPayment and then to UpdateBillingStatus.
            /// The three services are disposed in reverse order when the method ends.
            /// </summary>
            internal void SavePayments()
            {
                using var paymentPatientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentPatientService>();
                using var invoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceService>();
                using var billingOrderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>();

                var orderBiIds = invoiceService.GetOrderByInvoiceIds(Payments.Select(CachedDelegates.Instance.GetInvoiceRecordId)).ToList();

                paymentPatientService.PostPayment(Payments, Owner.BuildPaymentInfo(), UserAuthenticator.CurrentUserId, orderBiIds);

                billingOrderService.UpdateBillingStatus(orderBiIds);
            }

            internal void UpdatePayments()
            {
                using var paymentPatientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentPatientService>();
                using var invoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceService>();
                using var billingOrderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>();

                // isAppendMode selects UpdateAllPayment over UpdatePayment; both receive the same
                // payment info, current user and the form's editRowHandle.
                if (Owner.isAppendMode)
                {
                    paymentPatientService.UpdateAllPayment(Payments, Owner.BuildPaymentInfo(), UserAuthenticator.CurrentUserId, Owner.editRowHandle);
                }
                else
                {
                    paymentPatientService.UpdatePayment(Payments, Owner.BuildPaymentInfo(), UserAuthenticator.CurrentUserId, Owner.editRowHandle);
                }
                // Order ids are looked up only after the update call, then passed to
                // UpdateBillingStatus to refresh those orders.
                var orderBiIds = invoiceService.GetOrderByInvoiceIds(Payments.Select(CachedDelegates.Instance.GetProviderRecordId)).ToList();

                billingOrderService.UpdateBillingStatus(orderBiIds);
            }
        }

        private sealed class PaymentReportBuilder
        {
            public StringBuilder Report;
            public string ReportName;
            public StringBuilder ReportBody;
            public PaymentSaver Saver;

            /// <summary>
            /// Appends one line: the payment code, a resource separator, the amount formatted with
            /// a culture named by a resource string, and a resource suffix.
            /// </summary>
            internal void AppendPaymentLine(PaymentPatientDTO payment)
            {
                Report.Append(payment.Code + ResourceStrings.GetString2(112334) + payment.Payment.ToString(CultureInfo.GetCultureInfo(ResourceStrings.GetString2(407899))) + ResourceStrings.GetString2(407910));
            }

            /// <summary>
            /// Emails ReportBody with ReportName as the subject to the confirmationEmail of Saver's
            /// owner form; the Report builder is not read here.
            /// </summary>
            internal void ShowReport()
            {
                MailHelper.SendEmail(Saver.Owner.confirmationEmail, ReportName, ReportBody.ToString(), null, null);
            }
        }

        private sealed class FirstPatientMismatchFilter
        {
            public List<PaymentPatientDTO> Payments;

            /// <summary>
            /// Compares against the first element of Payments on every call; First throws if
            /// Payments is empty.
            /// </summary>
            internal bool IsOtherPatient(PaymentPatientDTO paymentPatientDto)
            {
                return paymentPatientDto.PatientId != Payments.First().PatientId;
            }
        }

        private sealed class PatientMismatchFilter
        {
            public List<PaymentPatientDTO> Payments;
            public IEnumerable<int> InvoiceIds;

            internal bool IsOtherPatient(PaymentPatientDTO paymentPatientDto)
            {
                return paymentPatientDto.PatientId != Payments.First().PatientId;
            }

            /// <summary>
            /// InvoiceIds is an IEnumerable, so Contains enumerates it on each call and re-runs it
            /// if it is a deferred query.
            /// </summary>
            internal bool IsInInvoiceIds(PaymentPatientDTO payment)
            {
                return InvoiceIds.Contains(payment.Id);
            }
        }

        private sealed class InvoiceIdFilter
        {
            public IList<int> InvoiceIds;

            internal bool IsInInvoiceIds(PaymentPatientDTO payment)
            {
                return InvoiceIds.Contains(payment.Id);
            }
        }

        private sealed class ListedPatientIdFilter
        {
            public List<int> PatientIds;

            /// <summary>
            /// Tests the DTO's Id against PatientIds.
            /// </summary>
            internal bool IsInPatientIds(PaymentPatientDTO payment)
            {
                return PatientIds.Contains(payment.Id);
            }
        }

        private sealed class ListedPatientIdPredicate
        {
            public List<int> PatientIds;

            internal bool IsInPatientIds(PaymentPatientDTO payment)
            {
                return PatientIds.Contains(payment.Id);
            }
        }

        private sealed class PatientIdFilter
        {
            public int PatientId;

            /// <summary>
            /// True when the payment belongs to PatientId.
            /// </summary>
            internal bool MatchesPatient(PaymentPatientDTO payment)
            {
                return payment.PatientId == PatientId;
            }
        }

        private sealed class ExcludedIdsClosure
        {
            public PaymentPostingForm Owner;
            public List<int> InvoiceIds;

            internal IEnumerable<int> GetLockedInvoiceIds()
            {
                // Asks the form's paymentState which of InvoiceIds are currently locked.
                return Owner.paymentState.GetLockedIds<LockedInvoiceDTO>(InvoiceIds);
            }
        }

        private sealed class LockedInvoiceNamesQuery
        {
            public PaymentPostingForm Owner;
            public IEnumerable<int> InvoiceIds;

            internal Dictionary<int, string> GetLockedInvoiceNames()
            {
                // Returns a map from each locked invoice id in InvoiceIds to its lock-owner name
                // within LockedInvoicesArea.
                return Owner.paymentState.GetLockOwners<LockedInvoiceDTO>(InvoiceIds, LockedInvoicesArea);
            }
        }

        private sealed class InvoiceLockReleaser
        {
            public PaymentPostingForm Owner;
            public IEnumerable<int> InvoiceIds;

            internal void ReleaseLockedInvoices()
            {
                // Releases the form's locks on InvoiceIds in LockedInvoicesArea.
                Owner.paymentState.ReleaseLocks<LockedInvoiceDTO>(InvoiceIds, LockedInvoicesArea);
            }
        }

        private sealed class ConcurrencyDisplayClosure
        {
            public string Message;
            public PaymentPostingForm Owner;

            internal void ShowMessage()
            {
                // Shows Message with a single OK button, owned by the form so the dialog stays
                // over it.
                MessageDialogs.ShowMessage(Message, ReviewStage.Approved, MessageBoxButtons.OK, "", Owner, Array.Empty<object>());
            }
        }

        [StructLayout(LayoutKind.Auto)]
        private partial struct NoOpStateMachine : IAsyncStateMachine
        {
            /// <summary>
            /// State 0 means suspended at the await, -1 means running after a resume, and -2 means
            /// finished; any other value starts from the beginning.
            /// </summary>
            public int State;
            public AsyncVoidMethodBuilder Builder;
            public PaymentPostingForm Owner;
            private TaskAwaiter Awaiter;

            /// <summary>
            /// On first entry it reads the grid's row ids and starts LinkTransactionCasesAsync. If
            /// that task is still pending, the awaiter is saved, State is set to 0, and the builder
            /// resumes this method later. On resume it restores the awaiter, and GetResult rethrows
            /// any failure from the task.
            /// </summary>
            void IAsyncStateMachine.MoveNext()
            {
                int state = State;
                PaymentPostingForm owner = Owner;
                try
                {
                    TaskAwaiter awaiter;
                    if (state != 0)
                    {
                        IEnumerable<int> selectedIds = owner.patients.GetRowIds();
                        awaiter = CaseLinkHelpers.LinkTransactionCasesAsync(owner, selectedIds).GetAwaiter();
                        if (!awaiter.IsCompleted)
                        {
                            State = 0;
                            Awaiter = awaiter;
                            Builder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
                            return;
                        }
                    }
                    else
                    {
                        awaiter = Awaiter;
                        // Clearing the stored awaiter drops the reference to the finished task.
                        Awaiter = default(TaskAwaiter);
                        State = -1;
                    }
                    awaiter.GetResult();
                }
                catch (Exception exception)
                {
                    // For an AsyncVoidMethodBuilder, SetException raises the exception on the
                    // captured synchronization context, because there is no caller task to hold
                    // it.
                    State = -2;
                    Builder.SetException(exception);
                    return;
                }
                State = -2;
                Builder.SetResult();
            }

            void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
            {
                // Forwarded to the builder so it can keep the boxed copy of this struct used for
                // resumption.
                Builder.SetStateMachine(stateMachine);
            }
        }
    }
}
