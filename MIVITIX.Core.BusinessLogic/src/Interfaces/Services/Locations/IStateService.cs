using System;
using MIVITIX.Core.DataTransferObjects.Locations;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Locations
{
    /// <summary>
    /// Responsible for the work with the designated service of the type State.
    /// </summary>
    /// <seealso cref="T:IService{StateDTO}" />
    public interface IStateService : IService<StateDTO>, IDisposable
    {
        /// <summary>
        /// Returns the DTO for the state identifier.
        /// </summary>
        StateDTO GetById(int id);
    }
}
