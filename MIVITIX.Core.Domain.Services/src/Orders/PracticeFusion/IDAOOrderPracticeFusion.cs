using MIVITIX.Core.DataTransferObjects.Vendors;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Orders.PracticeFusion
{
    /// <summary>
    /// Data access for orders exchanged with Practice Fusion. It reuses the Order entity as its
    /// base type.
    /// </summary>
    public interface IDAOOrderPracticeFusion: IDAO<Order>
    {
        /// <summary>
        /// Gets all order practice fusion.
        /// </summary>
        /// <returns></returns>
        IQueryable<OrderPracticeFusionDTO> GetAllOrderPracticeFusion();

        /// <summary>
        /// Gets the active order practice fusion.
        /// </summary>
        /// <returns></returns>
        IQueryable<OrderPracticeFusionDTO> GetActiveOrderPracticeFusion();
    }
}
