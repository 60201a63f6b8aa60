/*
 * Declares a disposable service that builds epidemiology report rows for a set of ids.
 */
using MIVITIX.Core.DataTransferObjects.Reports.Epidemiology;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Reports
{
    public interface IMicrobiologyReportService: IDisposable
    {
        IEnumerable<EpidemiologyReportDTO> GetItems(IEnumerable<int> ids);
    }
}
