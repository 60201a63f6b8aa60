using System;
using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Vendors.IxteVo
{
    /// <summary>
    /// Lp publisher transmission records.
    /// </summary>
    public interface ILpPublisherTransmissionService : IService<LpPublisherTransmissionDTO>, IDisposable
    {
        /// <summary>
        /// Returns the id of the new record.
        /// </summary>
        int Insert(LpPublisherTransmissionDTO transmission);
    }
}
