using MIVITIX.Core.DataTransferObjects.Common.CollectionSites;
using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Common
{
    /// <summary>
    /// Contract that CollectionSiteServices implements.
    /// </summary>
    public interface ICollectionSiteServices : IBasicOperationService<CollectionSiteDTO>, IDisposable
    {
    }
}
