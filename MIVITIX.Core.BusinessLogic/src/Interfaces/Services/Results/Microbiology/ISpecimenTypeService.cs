/*
 * Extends the generic IService for SpecimenTypeDTO with a composable query over SpecimenType
 * entities, and with reading and writing one specimen type's comments by id.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using System;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology
{
    public interface ISpecimenTypeService : IService<SpecimenTypeDTO>, IDisposable
    {
        IQueryable<Domain.Data.Entities.OrderEntry.Specimens.SpecimenType> GetAllEntities();

        string GetComments(int id);

        void SetComments(int id, string comment);
    }
}
