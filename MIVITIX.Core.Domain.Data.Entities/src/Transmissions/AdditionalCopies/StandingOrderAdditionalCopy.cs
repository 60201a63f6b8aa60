using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies
{
    /// <summary>
    /// Copias adicionales de resultados para las ordenes permanentes
    /// </summary>
    public class StandingOrderAdditionalCopy : AdditionalCopy
    {
        /// <summary>
        /// Non-nullable key, so every copy here must belong to a standing order.
        /// </summary>
        public virtual int StandingOrderId { get; set; }
        public virtual StandingOrder StandingOrder { get; set; }
    }
}
