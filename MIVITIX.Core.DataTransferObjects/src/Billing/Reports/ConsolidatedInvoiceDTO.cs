/*
 * Bundles one client's details with the statements consolidated into a single invoice.
 */
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Billing.Reports
{
    public class ConsolidatedInvoiceDTO: LISDTO
    {
        public DataTransferObjects.Reports.Common.ClientDTO Client { get; set; }

        public IEnumerable<StatementDTO> Statements { get; set; }
    }
}
