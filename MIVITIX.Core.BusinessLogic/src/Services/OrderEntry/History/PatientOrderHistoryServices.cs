/*
 * Serves order history as a read-only query. GetAll maps rows of the vwOrders view onto
 * PatientOrderHistoryDTO with AutoMapper's ProjectTo, using the shared DataAccessMapper
 * configuration, so the mapping becomes part of the database query instead of running on loaded
 * entities. The add, edit and validate members of the interface throw NotSupportedException, so
 * callers can only read. The unit of work built in the constructor lives as long as the service
 * and is released in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Projections;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.History;
using MIVITIX.Core.Domain.Data.Views;



namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry.History
{
    public class PatientOrderHistoryServices : IBasicOperationService<PatientOrderHistoryDTO>
    {
        /// <summary>
        /// Every query returned by GetAll runs through this unit of work, so the service must stay
        /// undisposed until those queries are enumerated.
        /// </summary>
        private readonly IUnitOfWork _context;
        public PatientOrderHistoryServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        public bool Add(PatientOrderHistoryDTO instance)
        {
            // Writes and validation are refused here and in the members below, so the interface
            // gives read access only.
            throw new NotSupportedException();
        }

        public bool Edit(PatientOrderHistoryDTO instance)
        {
            throw new NotSupportedException();
        }

        public bool Edit(IEnumerable<PatientOrderHistoryDTO> instance)
        {
            throw new NotSupportedException();
        }

        public IQueryable<PatientOrderHistoryDTO> GetAll()
        {
            // The IQueryable is deferred, so no database call happens until the caller enumerates
            // it, and any filter, sort or paging the caller adds becomes part of the same query.
            return _context.GetRepository<vwOrders>().GetAll().ProjectTo<PatientOrderHistoryDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public bool Validate(PatientOrderHistoryDTO entity, out List<string> messages, out Expression<Func<PatientOrderHistoryDTO, bool>> duplicateExpression)
        {
            throw new NotSupportedException();
        }

        public bool Validate<TProperty>(Expression<Func<PatientOrderHistoryDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out Expression<Func<PatientOrderHistoryDTO, bool>> duplicateExpression)
        {
            throw new NotSupportedException();
        }

        public void Dispose()
        {
            if (_context != null)
                _context.Dispose();
        }
    }
}
