/*
 * Holds one modifier rule audit entry row for a grid, adding the rule id, Name and a composite
 * Entry string to AuditEntryGrid. The profile below maps ModifierRuleAuditEntryDTO onto it. It
 * builds Entry from parts of the audit record.
 */
using AutoMapper;
using LIS.Express.ViewModels.Audit.ModifierRules;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Shared;
using System;
using System.Data.Entity.SqlServer;

namespace LIS.Express.ViewModels.Audit.ModifierRules
{
    public class ModifierRuleAuditEntryGrid : AuditEntryGrid
    {
        #region Constructors

        public ModifierRuleAuditEntryGrid() { }

        #endregion

        #region Public Properties

        public int ModifierRuleId { get; set; }

        public string Name { get; set; }

        public string Entry { get; set; }

        #endregion
    }
}

namespace App.Billing
{
    internal class ModifierRuleAuditEntryGridProfile : Profile
    {
        #region Constructors

        public ModifierRuleAuditEntryGridProfile()
        {
            CreateMap<ModifierRuleAuditEntryDTO, ModifierRuleAuditEntryGrid>()
                .ForMember(entity => entity.ModifierRuleId, opts => opts.MapFrom(entity => entity.ModifierRuleId))
                .ForMember(entity => entity.Entry, opts => opts.MapFrom(entity => SqlFunctions.DateDiff("DAY", DateTime.MinValue, entity.DateTime) + entity.UserName + entity.ModifierRuleId));
        }

        #endregion
    }
}
