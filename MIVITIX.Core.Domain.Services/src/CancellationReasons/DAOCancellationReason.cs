/*
 * Serves data access for cancellation reasons, returning entity queries or deferred
 * CancellationReasonDTO projections. The read methods pass the base DAO's GetAll or GetActives
 * query through Projection, so the mapping is added to the query rather than run on loaded
 * entities.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using System;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.CancellationReasons
{
    public class DAOCancellationReason : DAO<CancellationReason>, IDAOCancellationReason
    {
        public DAOCancellationReason(EfUnitOfWork context)
            : base(context)
        { }

        public DAOCancellationReason(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        { }

        /// <summary>
        /// NameSingleLine replaces only Environment.NewLine, so where that is "\r\n", "A\r\nB"
        /// becomes "A B" but a lone "\n" is kept.
        /// </summary>
        public static Func<IQueryable<CancellationReason>, IQueryable<CancellationReasonDTO>> Projection()
        {
            return t => t.Select(l => new CancellationReasonDTO
            {
                Id = l.Id,
                Name = l.Name,
                NameSingleLine = l.Name.Replace(Environment.NewLine, " "),
                Code = l.Code,
                Comments = l.Comments,
                Active = l.Active,
                StatusFormatted = l.Active ? "ACTIVE" : "INACTIVE",
            });
        }

        public IQueryable<CancellationReasonDTO> GetActiveCancellationReason()
        {
            return Projection().Invoke(GetActives());
        }

        public IQueryable<CancellationReason> GetAllCancellationReasonEntities()
        {
            return GetAll(false);
        }

        public IQueryable<CancellationReasonDTO> GetCancellationReason()
        {
            return Projection().Invoke(GetAll(false));
        }

        /// <summary>
        /// Loads the whole entity and changes only Comments before the base Update, so other fields
        /// are saved as loaded.
        /// </summary>
        public void UpdateComments(int id, string comments)
        {
            var cancellationReason = GetById(id);
            cancellationReason.Comments = comments;
            Update(cancellationReason);
        }

        public CancellationReasonDTO GetByIdDto(int id)
        {
            var cancellationReason = GetById(id);

            // Maps through the DTO constructor instead of Projection, so derived fields depend on
            // that constructor.
            var dto = new CancellationReasonDTO(cancellationReason);

            return dto;
        }
    }
}
