/*
 * Holds one modifier rule audit entry for a details view, adding the rule's id and Name to the
 * fields inherited from AuditEntryDetails. The profile below maps ModifierRuleAuditEntryDTO onto
 * it by AutoMapper's name conventions.
 */
using AutoMapper;
using LIS.Express.ViewModels.Audit.ModifierRules;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Shared;

namespace LIS.Express.ViewModels.Audit.ModifierRules
{
    public class ModifierRuleAuditEntryDetails : AuditEntryDetails
    {
        #region Constructors

        public ModifierRuleAuditEntryDetails() { }

        #endregion

        #region Public Properties

        /// <summary>
        /// Stays 0 when the source supplies no matching value.
        /// </summary>
        public int ModifierRuleId { get; set; }

        public string Name { get; set; }

        #endregion
    }
}

namespace App.Billing
{
    internal class ModifierRuleAuditEntryDetailsProfile : Profile
    {
        #region Constructors

        public ModifierRuleAuditEntryDetailsProfile()
        {
            CreateMap<ModifierRuleAuditEntryDTO, ModifierRuleAuditEntryDetails>();
        }

        #endregion
    }
}
