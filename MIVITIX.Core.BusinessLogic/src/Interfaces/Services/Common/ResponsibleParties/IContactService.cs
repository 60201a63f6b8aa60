using System;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Common.ResponsibleParties
{
    /// <summary>
    /// Contract that ContactService implements.
    /// </summary>
    public interface IContactService : IDisposable, IBasicOperationService<ContactDTO>
    {
    }
}
