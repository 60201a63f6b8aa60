using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Common.ResponsibleParties
{
    /// <summary>
    /// Contract that ContactAttorneyService implements.
    /// </summary>
    public interface IContactAttorneyService : IDisposable
    {
    }
}
