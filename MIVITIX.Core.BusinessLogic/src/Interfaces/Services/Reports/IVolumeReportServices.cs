/*
 * Declares a disposable service returning billing volume lists for payments over a nullable date
 * range, and for invoices, adjustment codes and remark codes.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Reports.Volume;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Reports
{
    public interface IVolumeReportServices : IDisposable
    {
        IList<PaymentVolumeDTO> GetPaymentVolume(DateTime? startDate, DateTime? endDate);
        IList<InvoiceVolumeDTO> GetInvoiceVolume();
        IList<AdjusmentCodeVolumeDTO> GetAdjusmentCodeVolume();
        IList<RemarkCodeVolumeDTO> GetRemarkCodeVolume();
    }
}
