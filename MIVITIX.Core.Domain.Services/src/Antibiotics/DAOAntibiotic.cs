/*
 * Reads antibiotic records through a data-access base class, either as entities or projected into
 * AntibioticDTO queries, and edits their comments. Projection is the shared mapping that
 * GetAllAntibiotics and GetActiveAntibiotics apply to the base class's queries, so both return the
 * same seven fields.
 */
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Antibiotics
{
    public class DAOAntibiotic : DAO<Antibiotic>, IDAOAntibiotic
    {
        public DAOAntibiotic(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        {
        }

        public DAOAntibiotic(EfUnitOfWork context) : base(context) { }
        /// <summary>
        /// Returns a composed IQueryable rather than a list, so callers can still add filters or
        /// paging before anything runs.
        /// </summary>
        public IQueryable<AntibioticDTO> Projection(IQueryable<Antibiotic> query)
        {
            return (from x in query
                    select new AntibioticDTO
                    {
                        Id = x.Id,
                        Name = x.Name,
                        ShortName = x.ShortName,
                        Abbreviation = x.Abbreviation,
                        Code = x.Code,
                        Comments = x.Comments,
                        Active = x.Active
                    });
        }

        public IQueryable<AntibioticDTO> GetAllAntibiotics()
        {
            return Projection(GetAll(false));
        }

        public IQueryable<AntibioticDTO> GetActiveAntibiotics()
        {
            return Projection(GetActives());
        }

        public string GetCommentById(int id)
        {
            // SingleOrDefault gives null when no antibiotic has this id and throws if more than
            // one row matches.
            return GetAll(false).Where(t => t.Id == id).Select(t => t.Comments).SingleOrDefault();
        }

        public void UpdateComments(int id, string comment)
        {
            // Loads the entity, changes only Comments, then hands it back to the base Update.
            Antibiotic anti = GetById(id);
            anti.Comments = comment;
            Update(anti);
        }

        public IQueryable<Antibiotic> GetAllEntities()
        {
            return GetAll(false);
        }
    }
}
