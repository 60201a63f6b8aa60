/*
 * AutoMapper profile that maps unit DTOs onto the unit glass view model.
 */
using AutoMapper;
using LIS.Express.ViewModels;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;

namespace App.Billing
{
    internal class UnitGlassProfile : Profile
    {
        public UnitGlassProfile()
        {
            // ReverseMap also maps glass objects back into unit DTOs.
            CreateMap<UnitDTO, UnitGlassDTO>().ReverseMap();
        }
    }
}
