/*
 * Disposable contract with a single void call that takes invoice ids.
 */
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices
{
    public interface IInvoiceServices : IDisposable
    {
        void UpdateOrderBillingStatusForInvoicesPaid(IEnumerable<int> invoicesIds);

    }
}
