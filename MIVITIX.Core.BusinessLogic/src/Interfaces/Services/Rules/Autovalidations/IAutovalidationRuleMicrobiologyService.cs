using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Rules.Autovalidations
{
    /// <summary>
    /// Contract that AutovalidationRuleMicrobiologyService implements.
    /// </summary>
    public interface IAutovalidationRuleMicrobiologyService : IDisposable
    {
    }
}
