using MIVITIX.Core.DataTransferObjects.Vendors.IxteVo;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Orders.IxteVo
{
    /// <summary>
    /// Data access for orders exchanged with IxteVo. Every method is keyed by an integration
    /// code or integration id, and it reuses the Order entity as its base type.
    /// </summary>
    public interface IDAOOrderIxteVo: IDAO<Order>
    {
        /// <summary>
        /// Get all the OrderIxteVo for New/Processed Orders with integrationCode active
        /// </summary>
        /// <param name="integrationCode"></param>
        /// <returns></returns>
        IQueryable<OrderIxteVoDTO> GetAllOrderIxteVo(string integrationCode);      
        /// <summary>
        /// Get Only active OrderIxteVos
        /// </summary>
        /// <returns></returns>
        IQueryable<OrderIxteVoDTO> GetActiveOrderIxteVo(string integrationCode);

        /// <summary>
        /// Gets the new transmissions.
        /// </summary>
        /// <param name="integrationId">The integration identifier.</param>
        /// <returns></returns>
        IEnumerable<OrderIxtevoTransmissionDTO> GetNewTransmissions(int integrationId);

        /// <summary>
        /// Gets the client result ixtevo publisher setting.
        /// </summary>
        /// <param name="integrationCode">The integration code.</param>
        /// <returns></returns>
        IDictionary<int, IxtevoPublisherSettingDTO> GetResultIxtevoPublisherSettingByClient(string integrationCode);
    }
}
