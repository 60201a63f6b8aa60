/*
 * Code-and-name summary of a toxicology test class, filled one way from ToxicologyTestClassDTO.
 * Other DTO members are not copied because the summary has no properties for them.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;

namespace App.Billing
{
    internal class ToxicologyTestSummary : LISDTO
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }

    internal class ToxicologyTestSummaryProfile : Profile
    {
        public ToxicologyTestSummaryProfile()
        {
            CreateMap<ToxicologyTestClassDTO, ToxicologyTestSummary>();
        }
    }
}
