/*
 * Declares life stage data access: entity and DTO queries for all and active records, fetch by id,
 * insert and update, and links to orders and requisitions.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces
{
    public interface IDAOLifeStage : IDAO<BillingLifeStage>
    {
        IQueryable<BillingLifeStage> GetAllLifeStageEntities();
        IQueryable<LifeStageDTO> GetAllLifeStage();
        IQueryable<LifeStageDTO> GetActivesLifeStage();
        LifeStageDTO GetByIdLifeStage(int id);
        /// <summary>
        /// The id reads return IList&lt;int&gt;, while the matching Entity variants return
        /// IQueryable&lt;BillingLifeStage&gt; for the same owner id.
        /// </summary>
        IList<int> GetLifeStagesByOrder(int orderId);
        IQueryable<BillingLifeStage> GetLifeStagesEntityByOrder(int orderId);
        IList<int> GetLifeStagesByRequisition(int requisitionId);
        IQueryable<BillingLifeStage> GetLifeStagesEntityByRequisition(int requisitionId);
        int InsertLifeStage(LifeStageDTO lifeStageProjection);
        LifeStageDTO UpdateLifeStage(LifeStageDTO lifeStageProjection);
        /// <summary>
        /// Both link writes take one owner id and a list of life stage ids.
        /// </summary>
        void UpdateOrders(int orderId, IList<int> idsLifeStages);
        void UpdateRequisitions(int requisitionId, IList<int> idsLifeStages);
    }
}
