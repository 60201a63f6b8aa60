/*
 * Declares a disposable service over a nullable start and end date range for billing order
 * performance rows and a full recalculation of order payment data.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Reports
{
    public interface IOrderTransactionServices : IDisposable
    {
        List<BillingPerfomanceDTO> GetBillingOrderPerformanceItems(DateTime? startDate, DateTime? endDate);
        void RecalculateOrderPaymentDataFull(DateTime? startDate, DateTime? endDate);
    }
}
