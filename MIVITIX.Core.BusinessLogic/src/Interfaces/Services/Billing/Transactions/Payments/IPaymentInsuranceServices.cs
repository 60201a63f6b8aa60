using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Payments
{
    /// <summary>
    /// Insurance payment operations. Disposing it ends its use.
    /// </summary>
    public interface IPaymentInsuranceServices : IDisposable
    {   
        /// <summary>
        /// Tells whether the given payment is an imported one.
        /// </summary>
        bool IsImportdPayment(int paymentId);

        /// <summary>
        /// Method for on hold imported insurance payments
        /// </summary>
        /// <param name="invoices"></param>
        void SetImportedPaymentsOnHoldOnly(IEnumerable<PaymentInsuranceDTO> invoices);
    }
}
