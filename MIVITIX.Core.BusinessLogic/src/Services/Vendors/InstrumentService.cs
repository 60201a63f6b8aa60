/*
 * Two instrument services live here. The obsolete one forwards each call to an instrument DAO
 * built from the connection string and configuration. The newer one queries repositories from a
 * unit of work and projects entities to DTOs through the shared AutoMapper configuration. Each
 * service owns its data-access object and releases it in Dispose, so callers should dispose the
 * service when done.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Vendors;
using MIVITIX.Core.DataTransferObjects.Vendors.Instruments;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Instrument;
using MIVITIX.Core.Projections;

namespace MIVITIX.Core.BusinessLogic.Services.Vendors
{
    /// <summary>
    /// Marked obsolete, so the compiler warns on every use of this class.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class InstrumentService
    {
        private readonly IDAOInstrument _dao;

        /// <summary>
        /// This is a public field, so callers can replace it. It maps instrument queries to grid
        /// rows, and StatusFormatted becomes "ACTIVE" when Active is true and "INACTIVE" otherwise.
        /// </summary>
        public Func<IQueryable<Instrument>, IQueryable<InstrumentDTO>> GridProjection = t => t.Select(l => new InstrumentDTO
        {
            Id = l.Id,
            Code = l.Code,
            Name = l.Name,
            Active = l.Active,
            StatusFormatted = l.Active ? "ACTIVE" : "INACTIVE"
        });

        /// <summary>
        /// Builds the DAO eagerly, so each service instance holds its own data-access object for
        /// its whole lifetime.
        /// </summary>
        public InstrumentService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOInstrument(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        public IQueryable<Instrument> GetAllEntities()
        {
            return _dao?.GetAllEntities();
        }

        public IQueryable<InstrumentDTO> GetActive()
        {
            return _dao?.GetActiveInstruments();
        }

        public IQueryable<InstrumentDTO> GetAll()
        {
            return _dao?.GetAllInstruments();
        }

        public IEnumerable<TestInstrumentDTO> GetTestInstruments(int instrumentId)
        {
            return _dao.GetTestInstruments(instrumentId);
        }

        public void UpdateTestInstrument(int instrumentId, IEnumerable<TestInstrumentDTO> testInstruments)
        {
            _dao.UpdateTestInstrument(instrumentId, testInstruments);
        }

        public IEnumerable<int> GetTestIds(int instrumentId)
        {
            return _dao.GetTestIds(instrumentId);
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
    }

    public class InstrumentServices : IInstrumentServices
    {
        private readonly IUnitOfWork _context;

        public InstrumentServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        public void Dispose()
        {
            _context?.Dispose();
        }

        /// <summary>
        /// Returns a deferred ProjectTo query typed as IEnumerable, and nothing runs until it is
        /// enumerated.
        /// </summary>
        public IEnumerable<InstrumentDTO> GetActives()
        {
            return _context.GetRepository<Instrument>().GetActives().ProjectTo<InstrumentDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        /// <summary>
        /// Keeps active test-instrument links whose instrument's Code equals instrumentCode and
        /// then projects them; for example, code "X1" returns only rows tied to that instrument.
        /// </summary>
        public IEnumerable<TestInstrumentDTO> GetTestInstruments(string instrumentCode)
        {
            return _context.GetRepository<TestInstrument>().GetActives().Where(x => x.Instrument.Code == instrumentCode).ProjectTo<TestInstrumentDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }
    }
}
