/*
 * Registers an AutoMapper map between ReflexRuleDTO and ReflexRuleDetails; ReverseMap lets it run
 * in both directions.
 */
namespace App.Billing
{
    using AutoMapper;
    using LIS.Express.Forms.MasterFiles.Tests.ReflexRules.ViewModels;
    using MIVITIX.Core.DataTransferObjects.Rules.ReflexRules;

    internal class ReflexRuleDetailsProfile : Profile
    {
        public ReflexRuleDetailsProfile()
        {
            base.CreateMap<ReflexRuleDTO, ReflexRuleDetails>().ReverseMap();
        }
    }
}
