/*
 * Holds one modifier rule audit row for a grid, with a Name, an optional EffectiveDate, a
 * BillingCharge and an Item string on top of LISDTO. The profile below maps ModifierRuleAuditDTO
 * onto it, relying only on AutoMapper's name-matching.
 */
using AutoMapper;
using LIS.Express.ViewModels.Audit.ModifierRules;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;

namespace LIS.Express.ViewModels.Audit.ModifierRules
{
    public class ModifierRuleAuditGrid : LISDTO
    {
        #region Constructors

        public ModifierRuleAuditGrid() { }

        #endregion

        #region Public Properties

        public string Name { get; set; }

        /// <summary>
        /// Nullable, so a record without an effective date maps to null rather than
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? EffectiveDate { get; set; }

        public BillingCharge Charge { get; set; }

        public string Item { get; set; }

        #endregion
    }
}

namespace App.Billing
{
    internal class ModifierRuleAuditGridProfile : Profile
    {
        #region Constructors

        public ModifierRuleAuditGridProfile()
        {
            CreateMap<ModifierRuleAuditDTO, ModifierRuleAuditGrid>();
        }

        #endregion
    }
}
