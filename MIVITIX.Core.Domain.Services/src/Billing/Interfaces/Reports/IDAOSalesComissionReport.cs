/*
 * Declares a disposable sales commission report source that takes one config DTO and returns
 * either items or detail items, both as SalesComissionReportDTO.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.SalesComission;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Reports
{
    public interface IDAOSalesComissionReport : IDisposable
    {
        IEnumerable<SalesComissionReportDTO> getItems(SalesComissionReportConfigDTO config);

        IEnumerable<SalesComissionReportDTO> getDetailsItems(SalesComissionReportConfigDTO config);
    }
}
