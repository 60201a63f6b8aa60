/*
 * Declares autovalidation rule data access: DTO queries for all or only active rules, and an
 * Update overload that takes a DTO instead of an entity.
 */
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Rules.Autovalidations;
using MIVITIX.Core.DataTransferObjects.Rules.Autovalidations;

namespace MIVITIX.Core.Domain.Services.Autovalidations
{
    public interface IDAOAutovalidationRule : IDAO<AutovalidationRule>
    {
        IQueryable<AutovalidationRuleDTO> GetAllAutovalidationRules();
        IQueryable<AutovalidationRuleDTO> GetActiveAutovalidationRules();
        void Update(AutovalidationRuleDTO dto);
    }
}
