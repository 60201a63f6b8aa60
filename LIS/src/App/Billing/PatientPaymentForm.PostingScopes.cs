using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class PatientPaymentForm
    {
        /// <summary>
        /// Closing releases the invoice locks this form took for the rows in the grid (as
        /// PaymentEntryForm does on closing).
        /// </summary>
        private async void PaymentAdd_Closing(object sender, CancelEventArgs e)
        {
            await ProcessIdsAsync(patients.GetRows().Select(DelegateCache.Instance.GetPaymentIdForSelect).ToList());
        }

        /// <summary>
        /// The grid rows PostPayment2 works on (as PaymentPostingForm's posting checks): posting
        /// needs every row to belong to the same patient, and only selected rows that are among
        /// the grid rows take part.
        /// </summary>
        private sealed class PostingSnapshot
        {
            public List<PaymentPatientDTO> patientSnapshot;
            public IEnumerable<int> patientIds;

            /// <summary>
            /// True for a row of another patient than the first row's, which stops the posting.
            /// </summary>
            internal bool IsSameEntity(PaymentPatientDTO payment)
            {
                return payment.PatientId != patientSnapshot.First().PatientId;
            }

            internal bool IsEligibleForPayment(PaymentPatientDTO payment)
            {
                return patientIds.Contains(payment.Id);
            }
        }

        /// <summary>
        /// One posting of SubmitPayment, run on a worker thread.
        /// </summary>
        private sealed class PaymentPostingScope
        {
            public PatientPaymentForm Owner;
            public List<PaymentPatientDTO> Payments;

            /// <summary>
            /// Posts the payments with the payment details entered in the form.
            /// </summary>
            internal void SavePayments()
            {
                using var paymentPatientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentPatientService>();
                paymentPatientService.PatientPostPayment(Payments, Owner.BuildPaymentInfo(), UserAuthenticator.CurrentUserId);
            }

            /// <summary>
            /// Posts every payment with the payment details PostPayment2 stored on its row; rows
            /// without stored details take the details entered in the form.
            /// </summary>
            internal void SaveAllPayments()
            {
                using var paymentPatientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentPatientService>();
                foreach (var group in Payments.GroupBy(payment => payment.PaymentMethod))
                {
                    paymentPatientService.PatientPostPayment(group.ToList(), group.Key ?? Owner.BuildPaymentInfo(), UserAuthenticator.CurrentUserId);
                }
            }
        }

        /// <summary>
        /// The payment notice e-mailed to the confirmation address after a posting (as
        /// PaymentPostingForm's PaymentReportBuilder).
        /// </summary>
        private sealed class PaymentNotificationScope
        {
            public PaymentPostingScope Posting;
            public string Subject;
            public StringBuilder Details;
            public StringBuilder Body;

            internal void AppendDetail(PaymentPatientDTO payment)
            {
                Details.Append(payment.Code + ResourceStrings.GetString2(112334) + payment.Payment.ToString(CultureInfo.GetCultureInfo(ResourceStrings.GetString2(407899))) + ResourceStrings.GetString2(407910));
            }

            internal void Send()
            {
                MailHelper.SendEmail(Posting.Owner.confirmationEmail, Subject, Body.ToString(), null, null);
            }
        }
    }
}
