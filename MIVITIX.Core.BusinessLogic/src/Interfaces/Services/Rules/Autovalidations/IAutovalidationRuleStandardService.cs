using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Rules.Autovalidations
{
    /// <summary>
    /// Contract that AutovalidationRuleStandardService implements.
    /// </summary>
    public interface IAutovalidationRuleStandardService : IDisposable
    {
    }
}
