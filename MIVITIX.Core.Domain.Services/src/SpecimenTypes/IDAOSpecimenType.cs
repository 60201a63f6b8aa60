/*
 * Declares specimen type access: entity, all-DTO and active-DTO queries, each IQueryable so
 * callers can add filters, plus getting and setting a comment by id.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.SpecimenTypes
{
    public interface IDAOSpecimenType : IDAO<SpecimenType>
    {
        IQueryable<SpecimenType> GetAllSpecimenTypeEntities();
        IQueryable<SpecimenTypeDTO> GetAllSpecimenType();
        IQueryable<SpecimenTypeDTO> GetActiveSpecimenType();
        string GetComments(int id);
        void SetComments(int id, string comment);
    }
}
