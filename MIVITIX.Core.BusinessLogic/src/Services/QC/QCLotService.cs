/*
 * Gives callers QC lot queries and edits by passing each call straight to one DAO, which the
 * constructor builds from the connection string and SQL configuration. The DAO is the class's only
 * state, so lot lists, comments, test and range counts, control links and document links all read
 * or write through it. Query methods return IQueryable, so any filter a caller adds runs only when
 * the result is enumerated. Dispose releases the DAO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.QC;
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.QC.QCLots;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.DataTransferObjects.QC.QCLots;
using MIVITIX.Core.Projections;
using System.Linq.Expressions;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Services.QC
{
    public class QCLotService : IQCLotService
    {
        /// <summary>
        /// Created once per service and released by Dispose; no method replaces it.
        /// </summary>
        private readonly IDAOQCLot _dao;

        public QCLotService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOQCLot(connectionString, configuration);
        }

        public IQueryable<QCLotDTO> GetAll()
        {
            return _dao.GetAllEntities();
        }

        public IQueryable<QCLotDTO> GetActives()
        {
            return _dao?.GetActiveDto();
        }

        public IQueryable<QCLot> GetAllEntities()
        {
            return _dao.GetAll(false);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        /// <summary>
        /// The returned function turns an entity query into a DTO query, so a caller can filter a
        /// GetAllEntities query first and project it afterwards.
        /// </summary>
        public Func<IQueryable<QCLot>, IQueryable<QCLotDTO>> Projection()
        {
            return _dao.GridProjection();
        }

        public string GetCommentById(int id)
        {
            return _dao.GetCommentById(id);
        }

        public void UpdateComments(int id, string comment)
        {
            _dao.UpdateComments(id, comment);
        }

        public int GetTestCount(int id)
        {
            return _dao.GetTestCount(id);
        }

        public int GetQCControlCount(int QCId)
        {
            return _dao.GetQCControlCount(QCId);
        }

        public IEnumerable<int> GetQCControlIds(int QCId)
        {
            return _dao.GetQCControlIds(QCId);
        }

        /// <summary>
        /// The lot id and the full control id list are passed to the DAO unchanged; no checks are
        /// made here.
        /// </summary>
        public void UpdateQCControls(int QCLotId, IList<int> dtoControltIds)
        {
            _dao.UpdateQCControls(QCLotId, dtoControltIds);
        }

        public int GetQCLotRangeCount(int lotId, QCLotType type)
        {
            return _dao.GetQCLotRangeCount(lotId, type);
        }

        public IEnumerable<int> GetTestIds(int id)
        {
            return _dao.GetTestIds(id);
        }

        public void AddDocuments(IEnumerable<int> ids, IEnumerable<int> documentIds)
        {
            _dao.AddDocuments(ids, documentIds);
        }

        public void UpdateDocuments(int id, IEnumerable<int> documentIds)
        {
            _dao.UpdateDocuments(id, documentIds);
        }
    }
}
