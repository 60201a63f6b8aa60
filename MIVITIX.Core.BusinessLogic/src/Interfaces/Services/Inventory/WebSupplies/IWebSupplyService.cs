using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Inventory.WebSupplies;
using MIVITIX.Core.Domain.Data.Entities.Inventory;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Inventory.WebSupplies
{
    /// <summary>
    /// Represents the interface to be implemented by the WebSupply services.
    /// </summary>
    /// <seealso cref="T:System.IDisposable" />
    public interface IWebSupplyService : IService<WebSupplyDTO>, IDisposable
    {
        /// <summary>
        /// Gets all entities.
        /// </summary>
        IQueryable<WebSupply> GetAllEntities();

        /// <summary>
        /// Web supply comments are read and written apart from the DTO.
        /// </summary>
        string GetComments(int id);

        /// <summary>
        /// Replaces the web supply comment.
        /// </summary>
        void SetComments(int id, string comment);
    }
}
