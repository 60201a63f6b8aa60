using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology.Organisms
{
    /// <summary>
    /// Contract that OrganismGroupService implements.
    /// </summary>
    public interface IOrganismGroupService : IDisposable
    {
    }
}
