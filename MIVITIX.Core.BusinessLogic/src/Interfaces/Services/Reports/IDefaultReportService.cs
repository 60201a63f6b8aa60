/*
 * Declares a disposable service that reads and updates default report settings per user id.
 */
using MIVITIX.Core.DataTransferObjects.Reports.DefaultReport;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Reports
{
    public interface IDefaultReportService : IDisposable
    {
        void UpdateDefaultreportUserSetting(int userId, IList<DefaultReportDTO> reportDto);

        IEnumerable<ReportUserSettingDTO> GetDefaultreportUserSetting(int userId);
    }
}
