/*
 * Declares antibiotic data access on top of IDAO: DTO queries for all or only active antibiotics,
 * raw entity access, and reading and writing comments by id.
 */
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;

namespace MIVITIX.Core.Domain.Services.Antibiotics
{
    public interface IDAOAntibiotic : IDAO<Antibiotic>
    {
        IQueryable<AntibioticDTO> GetAllAntibiotics();
        IQueryable<AntibioticDTO> GetActiveAntibiotics();
        IQueryable<Antibiotic> GetAllEntities();
        string GetCommentById(int id);
        void UpdateComments(int id, string comment);
    }
}
