/*
 * Registers a two-way AutoMapper map between DeltaCheckDTO and DeltaCheckGrid.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.DeltaCheck;
using LIS.Express.ViewModels;
using LIS.Express.ViewModels.Tests;

namespace App.Billing
{
    internal class DeltaCheckGridProfile : Profile
    {
        public DeltaCheckGridProfile()
        {
            
            // Example: IsPercent true gives IsPercentShow "Yes", and false gives "No"; IsMoreShow
            // follows IsMore the same way.
            CreateMap<DeltaCheckDTO, DeltaCheckGrid>().ForMember(dest => dest.IsPercentShow, opt => opt.MapFrom(src => src.IsPercent ? "Yes" : "No"))
               .ForMember(dest => dest.IsMoreShow, opt => opt.MapFrom(src => src.IsMore ? "Yes" : "No"))
               .ReverseMap();


        }
    }
}
