/*
 * Forwards each QC result call to a DAOQCResult built in the constructor, and is marked Obsolete.
 * The calls load results by id, save or update batches of result DTOs, fetch report rows for a lot
 * and fetch results for a set of controls. Dispose releases the DAO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.QC;
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.QC.QCResults;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.DataTransferObjects.QC.QCResult;
using MIVITIX.Core.DataTransferObjects.Reports;
using AutoMapper;
using MIVITIX.Core.Projections;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Services.QC
{
    /// <summary>
    /// Any code that references this type gets an obsolete warning with this message.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class QCResultService : IQCResultService
    {
        private readonly IDAOQCResult _dao;

        public QCResultService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOQCResult(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        public IQueryable<QCResult> GetEntitiesByIds(IEnumerable<int> ids)
        {
            return _dao.GetEntitiesByIds(ids);
        }

        /// <summary>
        /// SaveResult and UpdateResult pass the whole batch to the DAO in one call; the service
        /// does not split or validate it.
        /// </summary>
        public void SaveResult(IEnumerable<QCResultDTO> resultDto)
        {
            _dao.SaveResult(resultDto);
        }

        public void UpdateResult(IEnumerable<QCResultDTO> resultDto)
        {
            _dao.UpdateResults(resultDto);
        }

        public IEnumerable<QCReportResultDTO> GetReportResultDto(int lotId)
        {
            return _dao.GetReportResultDto(lotId);
        }

        public IEnumerable<QCResultDTO> GetResultByControlIds(IEnumerable<int> controlIds)
        {
            return _dao.GetResultByControlIds(controlIds);
        }
    }
}
