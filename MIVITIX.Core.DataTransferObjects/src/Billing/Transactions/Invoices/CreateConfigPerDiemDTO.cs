/*
 * Request holding an optional client, a start and end date, and a list of order ids.
 */
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices
{
    public class CreateConfigPerDiemDTO
    {
        public int? ClientId { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public List<int> orderIds { get; set; }
        /// <summary>
        /// True only when ClientId is set; the dates and orderIds are ignored, so a null or empty
        /// list still counts.
        /// </summary>
        public bool Any()
        {
            return ClientId.HasValue;
        }
    }
}
