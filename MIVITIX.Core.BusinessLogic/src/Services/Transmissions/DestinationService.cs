/*
 * Serves transmission destinations by passing reads, inserts, updates and code checks to a DAO
 * built in the constructor, and builds search predicates for it. GetMatch turns up to three
 * optional criteria into one expression, joined with LinqKit's And, which the DAO evaluates
 * through FilterBy. GetByFilter hands a caller-built expression to the DAO unchanged.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Transmissions;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Destinations;
using MIVITIX.Core.DataTransferObjects.Transmissions.Destinations;
using MIVITIX.Core.Domain.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.Shared.Enums;
using LinqKit;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;

namespace MIVITIX.Core.BusinessLogic.Services.Transmissions
{
    public class DestinationService : IDestinationService
    {
        private readonly IDAODestination _dao;

        public DestinationService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAODestination(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        public IQueryable<DestinationDTO> GetActives()
        {
            return _dao.GetActiveDestination();
        }

        public IQueryable<DestinationDTO> GetAll()
        {
            return _dao.GetAllDestination();
        }

        public IQueryable<Destination> GetAllEntities()
        {
            return _dao.GetAllDestinationEntities();
        }

        public DestinationDTO GetById(int id)
        {
            return _dao.GetByIdDestination(id);
        }

        public IEnumerable<DestinationDTO> GetMatch(string destinationName, DestinationType destinationType, string destinationValue)
        {
            // Starting from a predicate that is always true lets each criterion be added with And
            // on its own; if no criterion applies, the filter matches every destination.
            Expression<Func<Destination, bool>> filter = x => true;

            if (!string.IsNullOrEmpty(destinationName))
            {
                filter = filter.And(x => x.DestinationName == destinationName);
            }

            // DestinationType.All means no type restriction; any other value is compared with the
            // entity's Type after both are cast to int, so they match by number.
            if (destinationType != DestinationType.All)
            {
                filter = filter.And(x => (int)x.Type == (int)destinationType);
            }

            if (!string.IsNullOrEmpty(destinationValue))
            {
                // A value containing '@' is matched against Email and any other value against Fax,
                // so one parameter serves both kinds; a null or empty value adds no condition.
                filter = destinationValue.Contains('@') ? filter.And(x => x.Email == destinationValue) : filter.And(x => x.Fax == destinationValue);
            }

            return _dao.FilterBy(filter);
        }

        public int Insert(DestinationDTO dto)
        {
            return _dao.InsertDestination(dto);
        }

        public DestinationDTO Update(DestinationDTO dto)
        {
            return _dao.UpdateDestination(dto);
        }

        public void UpdateComments(DestinationDTO dto)
        {
            _dao.UpdateComments(dto);
        }
        public bool ExistByCode(string code)
        {
            return _dao.ExistByCode(code);
        }

        public void GetTransmissionFileStream(int transmissionId, out FileStream transmissionFileStream)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<DestinationDTO> GetByFilter(Expression<Func<Destination, bool>> filter)
        {
            return _dao.GetByFilter(filter); 
        }
    }
}
