/*
 * Presents an archived payment to the shared transaction base. Amount sums the payment values
 * across its transaction managers and returns zero when that collection is null. The detail count
 * and the detail text only include managers with a positive payment value. PayerName labels the
 * payer by which of the client, patient or bill-type ids is set.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Archive
{
    [System.Obsolete("This wont be used anymore.")]
    public class PaymentBusinessObject : TransactionBusinessObject
    {
        private Payment _payment;

        public PaymentBusinessObject(Payment payment)
            : base(payment)
        {
            _payment = payment;
        }

        public override decimal Amount
        {
            get
            {
                if (_payment.TransactionManagers == null)
                    return 0;

                return _payment.TransactionManagers.Sum(t => t.PaymentValue);
            }
        }

        public override int GetInnerDetailsCount()
        {
            return _payment.TransactionManagers.Count(t => t.PaymentValue > 0);
        }

        public override string GetDetails()
        {
            string detailsText = "Invoice ID               Payment";

            foreach (TransactionManager item in _payment.TransactionManagers.Where(t => t.PaymentValue > 0))
            {
                string invoiceCode = item.Invoice.Code;
                decimal paymentValue = item.PaymentValue;
                detailsText += string.Format("\n{0}    {1}", invoiceCode, paymentValue);
            }

            return detailsText;
        }

        public override string PayerName
        {
            get
            {
                // The checks run in order, so a payment with both a client id and a patient id is
                // labelled CLIENT.
                if (_payment.ClientId.HasValue)
                {
                    return "CLIENT";
                }
                else if (_payment.PatientId.HasValue)
                {
                    return "PATIENT";
                }
                else if (_payment.BillTypeId.HasValue)
                {
                    // Payer names are taken only from invoices that have a payer, then
                    // de-duplicated and sorted, so names B, A and B join to "A; B".
                    var payerNames = _payment.TransactionManagers.Where(t => t.Invoice != null && t.Invoice.Payer != null)
                        .Select(t => t.Invoice.Payer.Name)
                        .Distinct().Select(t => t).OrderBy(t => t);

                    return string.Join("; ", payerNames);
                }

                return "";
            }
        }
    }
}
