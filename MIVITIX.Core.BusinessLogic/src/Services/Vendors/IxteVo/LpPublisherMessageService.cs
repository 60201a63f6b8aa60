/*
 * Forwards lookups, inserts, status updates and confirmations of publisher messages to a
 * data-access object, and returns each of its results unchanged. The service creates that object
 * from the connection string and SQL configuration, keeps it for its whole lifetime, and releases
 * it in Dispose.
 */
using System;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Vendors.IxteVo;
using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.IxteVo;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Services.Vendors.IxteVo
{
    public class LpPublisherMessageService : ILpPublisherMessageService
    {
        private IDAOLpPublisherMessage _dao;
    
        public LpPublisherMessageService(string connectionString, SqlConfiguration configuration)
        {
            // The DAO is built here rather than passed in, so this service owns it and must be
            // disposed to free it.
            _dao = new DAOLpPublisherMessage(connectionString, configuration);
        }
        
        public LpPublisherMessageDTO GetByCode(string messageCode)
        {
            return _dao.GetByCode(messageCode);
        }
        
        public void Dispose()
        {
            ((IDisposable)_dao)?.Dispose();
        }

        public int Insert(LpPublisherMessageDTO message)
        {
            return _dao.InsertMessage(message);
        }

        public bool UpdateStatus(int messageId, LpPublisherMessageStatus status)
        {
            return _dao.UpdateStatus(messageId, status);
        }

        public bool ConfirmMessage(int messageId, LpPublisherMessageDTO message)
        {
            return _dao.ConfirmMessage(messageId, message);
        }
    }
}
