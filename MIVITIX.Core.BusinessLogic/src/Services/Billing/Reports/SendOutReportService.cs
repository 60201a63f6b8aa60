/*
 * Provides the send-out report by passing order ids straight to a data access object built from
 * the connection string and SQL configuration, and disposes that object when it is disposable.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Reports;
using MIVITIX.Core.Domain.Services.Billing.Reports;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Reports
{
    public class SendOutReportService : IDisposable
    {
        #region Attributes
        private readonly IDAOSendOutReport _dao;
        #endregion Attributes
        #region Constructos
        public SendOutReportService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOSendOutReport(connectionString, configuration);
        }
        #endregion Constructors
        #region Public Methods
        /// <summary>
        /// The object is disposed only if it implements IDisposable; otherwise nothing is released.
        /// </summary>
        public void Dispose()
        {
            (_dao as IDisposable)?.Dispose();
        }
        /// <summary>
        /// Results come back from the data access object unchanged, and no filtering happens here.
        /// </summary>
        public IEnumerable<SendOutDTO> GetItems(IEnumerable<int> orderIds)
        {
            return _dao.GetItems(orderIds);
        }
        #endregion Public Methods
    }
}
