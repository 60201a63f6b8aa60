/*
 * Serves numeric result lots by handing each call to one DAO, which the constructor creates and
 * Dispose releases. Besides entity queries and the grid projection, it reads and updates comments,
 * lists test ids and copies one lot's data into another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.QC;
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.QC.QCNumericResultLots;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.DataTransferObjects.QC.QCLots;
using MIVITIX.Core.Projections;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Services.QC
{
    public class QCNumericResultService : IQCNumericResultService
    {
        private readonly IDAOQCNumericResultLot _dao;

        public QCNumericResultService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOQCNumericResultLot(connectionString, configuration);
        }

        public IQueryable<NumericResultLot> GetAllEntities()
        {
            return _dao.GetAll(false);
        }

        /// <summary>
        /// Apply the returned function to a GetAllEntities query to get DTOs for a grid.
        /// </summary>
        public Func<IQueryable<NumericResultLot>, IQueryable<NumericResultLotDTO>> Projection()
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

        public IEnumerable<int> GetTestIds(int id)
        {
            return _dao.GetTestIds(id);
        }

        /// <summary>
        /// Argument order matters: data flows from sourceId to targetId.
        /// </summary>
        public void CopyNumericResultLot(int sourceId, int targetId)
        {
            _dao.CopyNumericResultLot(sourceId, targetId);
        }

        /// <summary>
        /// The lot id goes to the DAO as is; the service adds no filtering of its own.
        /// </summary>
        public IEnumerable<int> GetTestIdsAssignToNumericResults(int lotId)
        {
            return _dao.GetTestIdsAssignToNumericResults(lotId);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }
    }
}
