/*
 * Serves microbiology sources through two data paths built from the same connection string. An
 * EfUnitOfWork handles DTO queries and links sources to order tests. A DAOSource handles entity
 * queries and comments. AddSourcesToOrderTest inserts only the links an order test lacks, then
 * commits them together. Dispose releases the DAO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sources;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Services.Sources;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Extensions;


namespace MIVITIX.Core.BusinessLogic.Services.Results.Microbiology
{
    public class SourceService : ISourceService
    {
        private readonly string _connectionString;
        private readonly IDAOSource _dao;
        private readonly IUnitOfWork _context;

        public SourceService(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _dao = new DAOSource(connectionString, configuration);
            _context = new EfUnitOfWork(connectionString);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        public IQueryable<SourceDTO> GetAll()
        {
            return _context.GetRepository<Source>().GetAll(true).ProjectTo<SourceDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public IQueryable<SourceDTO> GetActives()
        {
            return _context.GetRepository<Source>().GetActives().ProjectTo<SourceDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public IEnumerable<SourceDTO> GetByCode(IEnumerable<string> codes)
        {
            // Runs one active-source query for each piece produced by Split(1000), then flattens
            // all results and materializes them with ToList so every query runs here.
            return codes.Split(1000).SelectMany(codeChunk => _context.GetRepository<Source>().GetActives().Where(x => codeChunk.Contains(x.Code)).ProjectTo<SourceDTO>(DataAccessMapper.Instance.ConfigurationProvider)).ToList();
        }

        public void AddSourcesToOrderTest(int orderTestId, IEnumerable<int> sourceIds)
        {

            // The result is used without a null check, so orderTestId must identify an existing
            // order test.
            var orderTest = _context.GetRepository<M2MOrderTest>().GetById(orderTestId);

            foreach (var sourceId in sourceIds)
            {
                // Only source ids with no existing link on this order test get a new link row.
                if (!orderTest.M2MSourceM2MOrderTests.Any(m => (m.SourceId == sourceId)))
                {
                    _context.Insert(new M2MSourceM2MOrderTest
                    {
                        SourceId = sourceId,
                        M2MOrderTestId = orderTest.Id
                    });
                }
            }

            // All inserts are committed in one bulk call after the loop; nothing is written during
            // the iterations.
            _context.BulkCommit(true);
        }

        public IQueryable<Source> GetAllEntities()
        {
            return _dao?.GetAllEntities();
        }

        public string GetComments(int id)
        {
            return _dao?.GetComments(id);
        }

        public void SetComments(int id, string comment)
        {
            _dao?.SetComments(id, comment);
        }
    }
}
