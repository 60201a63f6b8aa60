using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.Rules;
using MIVITIX.Core.Domain.Data.Entities.Rules;

namespace MIVITIX.Core.Domain.Services.Orders.CancellationRules
{
    /// <summary>
    /// IDAOCancellationRule interface expose methods to manage CancellationRules
    /// </summary>
    public interface IDAOCancellationRule : IDAO<CancellationRule>
    {
        /// <summary>
        /// Gets the cancellation rule.
        /// </summary>
        /// <param name="order">The order.</param>
        /// <returns></returns>
        CancellationRuleDTO GetCancellationRule(OrderMainTabDTO order);
      
        /// <summary>
        /// Gets a cancellation rule by id.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        CancellationRuleDTO GetByIdCancellationRuleDto(int id);

        /// <summary>
        /// Updates the cancellation reason.
        /// </summary>
        /// <param name="cancellationRule">The cancellation rule.</param>
        void UpdateCancellationReason(CancellationRuleDTO cancellationRule);
    }
}
