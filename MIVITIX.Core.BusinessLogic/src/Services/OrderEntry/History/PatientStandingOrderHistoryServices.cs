/*
 * Serves standing order history for search screens. GetAll projects StandingOrder entities onto
 * StandingOrderHistoryDTO through the shared DataAccessMapper configuration, and TotalRows counts
 * that same projection. Both run on one unit of work that is opened in the constructor and
 * released in Dispose.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.History;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;



namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry.History
{
    public class PatientStandingOrderHistoryServices : ISearchOperationService<StandingOrderHistoryDTO>
    {
        private readonly IUnitOfWork _context;
        public PatientStandingOrderHistoryServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }
        
        public IQueryable<StandingOrderHistoryDTO> GetAll()
        {
            return _context.GetRepository<StandingOrder>().GetAll().ProjectTo<StandingOrderHistoryDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public int TotalRows()
        {
            // Count runs as a database-side count over every standing order row, so it ignores any
            // filter a caller adds to a GetAll result.
            return _context.GetRepository<StandingOrder>().GetAll().ProjectTo<StandingOrderHistoryDTO>(DataAccessMapper.Instance.ConfigurationProvider).Count();
        }

        public void Dispose()
        {
            if (_context != null)
                _context.Dispose();
        }
    }
}
