/*
 * Reads the report data for one transmission through a DAO created from the connection string and
 * configuration, returns the DAO's DTO unchanged, and releases the DAO on Dispose.
 */
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Transmissions;
using MIVITIX.Core.DataTransferObjects.Transmissions;
using System;

namespace MIVITIX.Core.BusinessLogic.Services.Transmissions
{
    public class ReportTransmissionService : IDisposable
    {
        private readonly IDAOReportTransmission _dao;

        public ReportTransmissionService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOReportTransmission(connectionString, configuration);
        }

        public ReportTransmissionDTO GetReportDataForTransmission(int transmissionID)
        {
            return _dao.GetReportDataForTransmission(transmissionID);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }
    }
}
