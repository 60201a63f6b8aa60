using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology.Antibiotics
{
    /// <summary>
    /// Contract that AntibioticGroupService implements.
    /// </summary>
    public interface IAntibioticGroupService : IDisposable
    {
        IQueryable<AntibioticGroupDTO> GetAll();
    }
}
