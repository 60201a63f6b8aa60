/*
 * AutoMapper profile that maps source DTOs onto the source glass view model.
 */
using AutoMapper;
using LIS.Express.ViewModels;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;

namespace App.Billing
{
    internal class SourceGlassProfile : Profile
    {
        public SourceGlassProfile()
        {
            // ReverseMap also maps glass objects back into source DTOs.
            CreateMap<SourceDTO, SourceGlassDTO>().ReverseMap();
        }
    }
}
