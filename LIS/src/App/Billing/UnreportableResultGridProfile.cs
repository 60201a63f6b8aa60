/*
 * Registers a two-way AutoMapper map between UnreportableResultDTO and the UnreportableResultGrid
 * row model, matching properties by name.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results;
using LIS.Express.ViewModels.Tests;

namespace App.Billing
{
    internal class UnreportableResultGridProfile : Profile
    {
        public UnreportableResultGridProfile()
        {
            

            CreateMap<UnreportableResultDTO, UnreportableResultGrid>().ReverseMap();

        }
    }
}
