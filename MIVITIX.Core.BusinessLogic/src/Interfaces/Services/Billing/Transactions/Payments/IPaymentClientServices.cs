/*
 * Declares a disposable lookup from an invoice code to its numeric id.
 */
using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Payments
{
    public interface IPaymentClientServices : IDisposable
    {   
        int GetInvoiceIdbyCode(string code);
    }
}
