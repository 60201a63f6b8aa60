/*
 * Declares a disposable service that builds sales commission report rows from a single
 * configuration DTO.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Reports.SalesComission;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Reports
{
    public interface ISalesComissionReportServices : IDisposable
    {
        IEnumerable<SalesComissionReportDTO> GetItems(SalesComissionReportConfigDTO config);
    }
}
