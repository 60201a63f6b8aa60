/*
 * Declares data access for LOINC codes as DTO queries, either all codes or only active ones.
 */
namespace MIVITIX.Core.Domain.Services.LOINCCodes
{
    using System.Linq;

    using MIVITIX.Core.Domain.Data.Entities.Common;
    using MIVITIX.Core.DataTransferObjects.Common;

    public interface IDAOLOINCCode : IDAO<LoincCode>
    {
        IQueryable<LOINCCodeDTO> GetAllLoincCodes();

        IQueryable<LOINCCodeDTO> GetActiveLoincCodes();
    }
}
