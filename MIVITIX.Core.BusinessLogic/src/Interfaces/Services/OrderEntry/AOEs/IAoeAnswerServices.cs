using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.AOEs
{
    /// <summary>
    /// Contract that OrderAoeAnswerServices implements.
    /// </summary>
    public interface IAoeAnswerServices : IDisposable
    {
    }
}
