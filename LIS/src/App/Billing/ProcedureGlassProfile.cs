/*
 * AutoMapper profile that maps procedure DTOs onto the procedure glass view model.
 */
using AutoMapper;
using LIS.Express.ViewModels;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures;

namespace App.Billing
{
    internal class ProcedureGlassProfile : Profile
    {
        public ProcedureGlassProfile()
        {
            // ReverseMap adds the opposite direction, with members matched by name.
            CreateMap<ProcedureDTO, ProcedureGlassDTO>().ReverseMap();
        }
    }
}
