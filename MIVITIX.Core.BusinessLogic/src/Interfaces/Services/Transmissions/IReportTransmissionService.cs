/*
 * Extends the generic IService for ReportTransmissionDTO with fetching one transmission's report
 * data by its id.
 */
using System;
using MIVITIX.Core.DataTransferObjects.Transmissions;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Transmissions
{
    public interface IReportTransmissionService : IService<ReportTransmissionDTO>, IDisposable
    {
        ReportTransmissionDTO GetReportDataForTransmission(int transmissionID);
    }
}
