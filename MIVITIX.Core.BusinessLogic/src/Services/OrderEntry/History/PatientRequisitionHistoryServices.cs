/*
 * Serves requisition history as a read-only query. GetAll maps rows of the vwRequisitions view
 * onto PatientRequisitionHistoryDTO with AutoMapper's ProjectTo, using the shared DataAccessMapper
 * configuration, so only the mapped columns are selected in the database. Add, both Edit overloads
 * and both Validate overloads throw NotSupportedException. One unit of work, created from the
 * connection string in the constructor, backs the query and is disposed in Dispose.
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
    public class PatientRequisitionHistoryServices : IBasicOperationService<PatientRequisitionHistoryDTO>
    {
        /// <summary>
        /// The query returned by GetAll depends on this unit of work, so disposing the service
        /// before enumerating that query leaves the query with no open context to run on.
        /// </summary>
        private readonly IUnitOfWork _context;
        public PatientRequisitionHistoryServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        public bool Add(PatientRequisitionHistoryDTO instance)
        {
            // Requisition history can't be created or changed through this service; this member
            // and the edit and validate members below all throw.
            throw new NotSupportedException();
        }

        public bool Edit(PatientRequisitionHistoryDTO instance)
        {
            throw new NotSupportedException();
        }

        public bool Edit(IEnumerable<PatientRequisitionHistoryDTO> instance)
        {
            throw new NotSupportedException();
        }

        public IQueryable<PatientRequisitionHistoryDTO> GetAll()
        {
            // Nothing runs until the caller enumerates the result, so filters and paging the
            // caller adds are translated into the same SQL over the view.
            return _context.GetRepository<vwRequisitions>().GetAll().ProjectTo<PatientRequisitionHistoryDTO>(DataAccessMapper.Instance.ConfigurationProvider);
            
        }

        public bool Validate(PatientRequisitionHistoryDTO entity, out List<string> messages, out Expression<Func<PatientRequisitionHistoryDTO, bool>> duplicateExpression)
        {
            throw new NotSupportedException();
        }

        public bool Validate<TProperty>(Expression<Func<PatientRequisitionHistoryDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out Expression<Func<PatientRequisitionHistoryDTO, bool>> duplicateExpression)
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
