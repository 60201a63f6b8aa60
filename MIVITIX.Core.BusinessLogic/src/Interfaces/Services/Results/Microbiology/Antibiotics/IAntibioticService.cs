using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology.Antibiotics
{
    /// <summary>
    /// Contract that AntibioticService implements.
    /// </summary>
    public interface IAntibioticService : IDisposable
    {
    }
}
