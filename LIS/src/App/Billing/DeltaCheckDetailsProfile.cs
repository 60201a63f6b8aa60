/*
 * Registers a two-way AutoMapper map between DeltaCheckDTO and the DeltaCheckDetails view model,
 * matching properties by name.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.DeltaCheck;
using LIS.Express.ViewModels;
using LIS.Express.ViewModels.Tests;

namespace App.Billing
{
    internal class DeltaCheckDetailsProfile : Profile
    {
        public DeltaCheckDetailsProfile()
        {
            
            CreateMap<DeltaCheckDTO, DeltaCheckDetails>().ReverseMap();

        }
    }
}
