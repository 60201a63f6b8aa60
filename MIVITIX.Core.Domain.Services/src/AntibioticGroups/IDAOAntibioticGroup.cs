/*
 * Declares the contract that DAOAntibioticGroup implements, adding the following to the generic
 * IDAO operations: DTO queries for groups, comment access, and reading and replacing a group's
 * linked antibiotics by id.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics;

namespace MIVITIX.Core.Domain.Services.AntibioticGroups
{
    public interface IDAOAntibioticGroup : IDAO<AntibioticGroup>
    {
        AntibioticGroupDTO GetAntibioticGroupDtoById(int id);
        IQueryable<AntibioticGroupDTO> GetActiveAntibioticGroups();
        IQueryable<AntibioticGroupDTO> GetAllAntibioticGroups();
        string GetCommentById(int id);
        void UpdateComments(int id, string comment);
        IQueryable<AntibioticGroup> GetAllEntities();
        IList<AntibioticDTO> GetAntibiotics();
        IList<int> GetAntibioticIds(int id);
        /// <summary>
        /// The list passed in is the complete target set, and linked antibiotics whose ids are not
        /// in it are removed.
        /// </summary>
        void UpdateAntibiotics(int id, IList<int> dtoAntibioticIds);
        int GetAntibioticCount(int id);
    }
}
