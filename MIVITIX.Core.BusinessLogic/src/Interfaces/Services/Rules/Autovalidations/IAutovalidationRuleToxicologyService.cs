using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Rules.Autovalidations
{
    /// <summary>
    /// Contract that AutovalidationRuleToxicologyService implements.
    /// </summary>
    public interface IAutovalidationRuleToxicologyService : IDisposable
    {
    }
}
