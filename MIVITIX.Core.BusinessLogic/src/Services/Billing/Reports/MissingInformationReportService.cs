/*
 * Exposes the missing-information report through a disposable service. The constructor creates the
 * service's own DAO, GetItems forwards the report configuration to it unchanged, and Dispose
 * releases that DAO.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Reports.MissingInformation;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using System;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Services.Billing.Reports.MissingInformation;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Reports
{
    public class MissingInformationReportService: IDisposable
    {
        private readonly IDAOMissingInformation _dao;

        public MissingInformationReportService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOMissingInformation(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        /// <summary>
        /// Results come back exactly as the DAO returns them; nothing is filtered or copied here.
        /// </summary>
        public IEnumerable<MissingInformationRequiredInfoDTO> GetItems(MissingInformationConfigDTO config)
        {            
            return _dao.GetItems(config);
        }
    }
}
