/*
 * Declares a disposable report source that turns invoice ids into collection-letter DTOs.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.CMS1500;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Reports
{
    public interface IDAOCollectionLettersReport : IDisposable
    {
        /// <summary>
        /// Spelled with a lowercase g, like the other report getInvoices members; implementations
        /// must match this casing.
        /// </summary>
        IEnumerable<CollectionLetterDTO> getInvoices(IEnumerable<int> invoiceIds);
    }
}
