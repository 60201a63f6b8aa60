using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Common.LabelTestGroups
{
    /// <summary>
    /// Contract that LabelTestGroupService implements.
    /// </summary>
    public interface ILabelTestGroupService : IDisposable
    {
    }
}
