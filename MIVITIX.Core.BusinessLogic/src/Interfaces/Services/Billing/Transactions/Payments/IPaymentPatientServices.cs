using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Payments
{
    /// <summary>
    /// Patient payment lookups. They mirror the client payment contract.
    /// </summary>
    public interface IPaymentPatientServices : IDisposable
    {   
        /// <summary>
        /// Returns the ID of an invoice by the given code (number).
        /// </summary>
        int GetInvoiceIdbyCode(string code);
    }
}
