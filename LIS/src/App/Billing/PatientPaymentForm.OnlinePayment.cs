namespace App.Billing
{
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
    using MIVITIX.LIS.Environment;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    internal partial class PatientPaymentForm : ScannerForm
    {
        /// <summary>
        /// Ids of the transactions related to the first selected payment row; with no selection
        /// First throws InvalidOperationException.
        /// </summary>
        private List<int> GetTransactionIds()
        {
            using var paymentPatientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentPatientService>();

            return paymentPatientService.GetRelatedTransactionsIds(patients.GetRowIds().First());
        }

        /// <summary>
        /// Prefills the card and amount from an online payment and posts it against every loaded
        /// invoice; a null payment means manual entry, so nothing is prefilled or posted.
        /// </summary>
        private void ApplyOnlinePayment(OnlinePaymentDTO payment)
        {
            if (payment == null)
            {
                return;
            }
            confirmationEmail = payment.ConfirmationEmail;
            creditCardId = payment.InfoCreditCard.Id;
            LoadOnlineCreditCard(payment.InfoCreditCard);
            // Invariant culture keeps the decimal separator fixed, so PostPayment2 parses the
            // amount back as written.
            amountEdit2.Text = payment.Amount.ToString(CultureInfo.InvariantCulture);
            // All rows are selected only around the post, so the online amount goes against
            // every loaded invoice.
            paymentGrid.SelectAllRow();
            PostPayment2(this, new EventArgs());
            paymentGrid.UnSelectAllRow();
        }
    }
}
