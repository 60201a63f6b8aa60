/*
 * Registers AutoMapper maps from permitted-diagnosis rule audit DTOs to their grid view models.
 * Each profile constructor adds one map when the profile is loaded into a mapper configuration.
 */
using AutoMapper;
using LIS.Express.ViewModels.Audit.PermittedDiagnosisRules;
using MIVITIX.Core.DataTransferObjects.Audit;
using System;
using System.Data.Entity.SqlServer;

namespace App.Billing
{
    class PermittedDiagnosisRuleAuditEntryProfile : Profile
    {
        public PermittedDiagnosisRuleAuditEntryProfile()
        {
            CreateMap<PermittedDiagnosisRuleAuditEntryDTO, PermittedDiagnosisRuleAuditEntryGrid>()
                .ForMember(po => po.Name, ex => ex.MapFrom(p => p.Name))
                .ForMember(po => po.PermittedDiagnosisId, ex => ex.MapFrom(p => p.PermittedDiagnosisId))
                .ForMember(po => po.Entry, ex => ex.MapFrom(p => SqlFunctions.DateDiff("day", DateTime.MinValue, p.DateTime) + p.UserName + p.PermittedDiagnosisId));
        }
    }

    class PermittedDiagnosisRuleAuditProfile : Profile
    {
        public PermittedDiagnosisRuleAuditProfile()
        {
            // No members are configured, so only properties with matching names are copied.
            CreateMap<PermittedDiagnosisRuleAuditDTO, PermittedDiagnosisRuleAuditGrid>()

                ;
        }
    }
}
