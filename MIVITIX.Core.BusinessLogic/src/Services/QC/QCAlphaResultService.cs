/*
 * Wraps one data-access object for alpha result lots and forwards each call that does work to it:
 * listing entities, the grid projection from entities to DTOs, copying one lot onto another, and
 * reading or writing a lot's comment. The data-access object is built in the constructor from the
 * connection string and configuration and released in Dispose, so the service must be disposed
 * once callers are done with it.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.QC;
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.QC.QCAlphaResultLots;
using MIVITIX.Core.DataTransferObjects.QC.QCLots;
using System;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.QC
{
    public class QCAlphaResultService : IQCAlphaResultService
    {
        private readonly IDAOQAlphaResultLot _dao;

        public QCAlphaResultService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOQAlphaResultLot(connectionString, configuration);
        }

        public IQueryable<AlphaResultLotDTO> GetAll()
        {
            throw new NotImplementedException();
        }

        public IQueryable<AlphaResultLotDTO> GetActives()
        {
            throw new NotImplementedException();
        }

        public IQueryable<AlphaResultLot> GetAllEntities()
        {
            return _dao.GetAll(false);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        /// <summary>
        /// Hands back the data-access object's projection unchanged, so callers can apply it to any
        /// entity query.
        /// </summary>
        public Func<IQueryable<AlphaResultLot>, IQueryable<AlphaResultLotDTO>> Projection()
        {
            return _dao.GridProjection();
        }

        public void CopyAlphaResultLot(int sourceId, int targetId)
        {
            _dao.CopyAlphaResultLot(sourceId, targetId);
        }

        public string GetCommentById(int id)
        {
            return _dao.GetCommentById(id);
        }

        public void UpdateComments(int id, string comment)
        {
            _dao.UpdateComments(id, comment);
        }
    }
}
