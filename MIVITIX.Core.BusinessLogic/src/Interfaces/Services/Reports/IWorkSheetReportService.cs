/*
 * Declares a disposable service that builds worksheet report rows for order ids, optionally
 * narrowed by worksheet ids.
 */
using MIVITIX.Core.DataTransferObjects.Reports;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Reports
{
    public interface IWorkSheetReportService:IDisposable
    {
        /// <summary>
        /// workSheetIds defaults to null, so callers may pass only order ids.
        /// </summary>
        IEnumerable<WookSheetDTO> GetItems(IEnumerable<int> orderIds, IEnumerable<int> workSheetIds = null);
    }
}
