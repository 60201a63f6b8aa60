/*
 * Reads specimen types as DTO queries or raw entities, and reads or writes one type's comments, on
 * top of the DAO base's queries and unit of work. The query methods pass a base query (GetActives
 * or GetAll(false)) through the shared Projection function, so callers get a deferred IQueryable
 * of DTOs. The comment methods load one entity with GetById, and the setter saves its change at
 * once.
 */
using System;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using MIVITIX.Core.Domain.Data.EntityFramework;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;

namespace MIVITIX.Core.Domain.Services.SpecimenTypes
{   
    public class DAOSpecimenType : DAO<SpecimenType>, IDAOSpecimenType
    {
        public DAOSpecimenType(EfUnitOfWork context) : base(context)
        {
        }

        public DAOSpecimenType(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }
        /// <summary>
        /// Returns a function that adds a Select onto any SpecimenType query, so the result is
        /// still an IQueryable and only Id, Active, Code and Name are carried into each DTO.
        /// </summary>
        public static Func<IQueryable<SpecimenType>, IQueryable<SpecimenTypeDTO>> Projection()
        {
            return t => t.Select(l => new SpecimenTypeDTO
            {
                Id = l.Id,
                Active = l.Active,
                Code = l.Code,
                Name = l.Name
            });
        }

        /// <inheritdoc />
        public IQueryable<SpecimenTypeDTO> GetActiveSpecimenType()
        {
            return Projection()(GetActives());
        }

        /// <inheritdoc />
        public IQueryable<SpecimenTypeDTO> GetAllSpecimenType()
        {
            return Projection()(GetAll(false));
        }

        /// <inheritdoc />
        public IQueryable<SpecimenType> GetAllSpecimenTypeEntities()
        {
            return GetAll(false);
        }

        /// <inheritdoc />
        public string GetComments(int id)
        {
            return GetById(id).Comments;
        }

        /// <inheritdoc />
        public void SetComments(int id, string comment)
        {
          // The entity is loaded, changed, passed to Update and then BulkCommit(true), so every
          // call saves straight away.
          SpecimenType specimenType = GetById(id);
          specimenType.Comments = comment;
          _context.Update(specimenType);
          _context.BulkCommit(true);
        }
    }


}
