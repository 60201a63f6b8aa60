/*
 * Exposes antibiotics through a DAO built in the constructor: DTO queries for all or active rows,
 * raw entities, and reading or writing a row's comment. Every member forwards to the DAO without
 * further logic. GridProjection maps entity queries to DTOs with a formatted status.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Common.Comments;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology.Antibiotics;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Antibiotics;
using System;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Results.Microbiology.Antibiotics
{
    public class AntibioticService : IAntibioticService
    {
        /// <summary>
        /// Not readonly, unlike the other services' DAO fields, so it could be reassigned after
        /// construction.
        /// </summary>
        private IDAOAntibiotic _dao;

        /// <summary>
        /// StatusFormatted is upper case, "ACTIVE" or "INACTIVE", derived from the same Active flag
        /// it also copies.
        /// </summary>
        public Func<IQueryable<Antibiotic>, IQueryable<AntibioticDTO>> GridProjection =
            query => query.Select(x => new AntibioticDTO
            {
                Id = x.Id,
                Name = x.Name,
                ShortName = x.ShortName,
                Abbreviation = x.Abbreviation,
                Code = x.Code,
                Comments = x.Comments,
                Active = x.Active,
                StatusFormatted = x.Active ? "ACTIVE" : "INACTIVE",
            });

        public AntibioticService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOAntibiotic(connectionString, configuration);
        }

        public IQueryable<AntibioticDTO> GetAll()
        {
            return _dao.GetAllAntibiotics();
        }

        public IQueryable<AntibioticDTO> GetActives()
        {
            return _dao.GetActiveAntibiotics();
        }

        public void Dispose()
        {
            // The null-conditional makes Dispose a no-op if the DAO field is null.
            _dao?.Dispose();
        }

        public string GetCommentById(int id)
        {
            return _dao.GetCommentById(id);
        }

        public void UpdateComments(int id, string comment)
        {
            _dao.UpdateComments(id, comment);
        }

        public IQueryable<Antibiotic> GetAllEntities()
        {
            // Returns null instead of throwing when the DAO field is null.
            return _dao?.GetAllEntities();
        }
    }
}
