/*
 * Registers an AutoMapper map between ReflexRuleDTO and ReflexRuleGrid; ReverseMap lets it run in
 * both directions.
 */
namespace App.Billing
{
    using AutoMapper;
    using LIS.Express.Forms.MasterFiles.Tests.ReflexRules.ViewModels;
    using MIVITIX.Core.DataTransferObjects.Rules.ReflexRules;

    internal class ReflexRuleGridProfile : Profile
    {
        public ReflexRuleGridProfile()
        {
            base.CreateMap<ReflexRuleDTO, ReflexRuleGrid>().ReverseMap();
        }
    }
}
