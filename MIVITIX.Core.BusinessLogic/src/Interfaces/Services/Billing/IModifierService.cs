/*
 * Modifier master data exposed as DTO and entity queries, with get by id, update returning the
 * DTO, and insert returning an int.
 */
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing
{
    public interface IModifierService : IService<ModifierDTO>
    {
        IQueryable<BillingModifier> GetAllEntities();
        ModifierDTO GetById(int id);
        ModifierDTO Update(ModifierDTO t);
        int Insert(ModifierDTO t);

    }
}
