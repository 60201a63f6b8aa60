using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology.Organisms
{
    /// <summary>
    /// Contract that OrganismService implements.
    /// </summary>
    public interface IOrganismService : IDisposable
    {
    }
}
