/*
 * Life stage master data exposed as DTO and entity queries, with get by id, update returning the
 * DTO, and insert returning an int.
 */
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing
{
    public interface ILifeStageService : IService<LifeStageDTO>
    {
        IQueryable<BillingLifeStage> GetAllEntities();
        LifeStageDTO GetById(int id);
        LifeStageDTO Update(LifeStageDTO lifeStageProjection);
        int Insert(LifeStageDTO lifeStageProjection);
    }
}
