/*
 * Declares a disposable organism service for lookup by a single code, a composable query of active
 * organisms as DTOs, and one organism's comments.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology.Organisms
{
    public interface IOrganismServices : IDisposable
    {
        OrganismDTO GetByCode(string code);

        IQueryable<OrganismDTO> GetActives();
        
        string GetComments(int organismId);
    }
}
