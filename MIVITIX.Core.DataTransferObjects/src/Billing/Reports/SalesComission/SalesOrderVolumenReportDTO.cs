/*
 * One row of an order volume report by salesperson: client, salesperson, order status, amount and
 * dates, plus period fields. Year is always set, while Month, Quarter and WeekOfYear are nullable
 * and may be absent on a row.
 */
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.DataTransferObjects.Billing.Reports.SalesComission
{
    public class SalesOrderVolumenReportDTO:LISDTO
    {
        public int ClientId { get; set; }
        public string ClientName { get; set; }
        public string ClientCode { get; set; }
        public BillingType BillingInfo { get; set; }

        public string SalesName {get; set;}
        public int SalesnId { get; set; }

        public int OrderId { get; set; }
        public string OrderCode { get; set; }
        public BillingStatus OrderBillingStatus { get; set; }
        public int OrderAmount { get; set; }

        public OrderStatus OrderStatus { get; set; }
        public DateTime OrderDate { get; set; }

        public DateTime? OrderCollectionDate { get; set; }

        public int? Month { get; set; }

        public int Year { get; set; }
        public int? Quarter { get; set; }
        public int? WeekOfYear { get; set; }
    }
}
