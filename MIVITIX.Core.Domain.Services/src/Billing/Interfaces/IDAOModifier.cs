/*
 * Declares modifier data access in the common master-file shape: an entity query, DTO queries for
 * all and active modifiers, fetch by id, insert returning an int and update returning the DTO.
 */
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces
{
    public interface IDAOModifier : IDAO<BillingModifier>
    {
        IQueryable<BillingModifier> GetAllModifierEntities();
        IQueryable<ModifierDTO> GetAllModifiers();
        IQueryable<ModifierDTO> GetActiveModifiers();
        ModifierDTO GetByIdModifier(int id);
        int InsertModifier(ModifierDTO modifierProjection);
        ModifierDTO UpdateModifier(ModifierDTO modifierProjection);
    }
}
