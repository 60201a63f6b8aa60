/*
 * Summarizes one order for statistics reports: its id and code, the order date and optional
 * collection date, order and billing status, and the per-test results it contains.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Reports.Statistics
{
    public class StatisticalOrderDTO:LISDTO
    {
        public int OrderId { get; set; }
        public string OrderCode { get; set; }
        public DateTime OrderDate { get; set; }
        public DateTime? CollectionDate { get; set; }
        public OrderStatus Status { get; set; }
        public BillingStatus BillingStatus { get; set; }
        public IEnumerable<StatisticalResultDTO> Results { get; set; }
    }
}
