/*
 * Declares a disposable patient-responsibility data source that is not built on IDAO. It reads
 * order ids, reads invoice DTOs by order or invoice ids, and updates orders by id.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices
{
    public interface IDAOPatientResponsability : IDisposable
    {
        IEnumerable<int> GetOrderPatientResponsability();
        IEnumerable<InvoiceClientPatientDTO> GetInvoiceByOrder(IEnumerable<int> orderIds);
        IEnumerable<InvoiceClientPatientDTO> GetInvoiceByID(IEnumerable<int> InvoiceIds);
        void UpdateOrderPatientResponsability(IEnumerable<int> orderIds);
        /// <summary>
        /// Has the same input and output types as GetInvoiceByOrder, so at a call site only the
        /// name tells the two apart.
        /// </summary>
        IEnumerable<InvoiceClientPatientDTO> GetPatientResponsabilityInvoiceByOrder(IEnumerable<int> ordersIds);

    }
}
