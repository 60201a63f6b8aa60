/*
 * AutoMapper profile that maps worksheet DTOs onto the worksheet glass view model.
 */
using AutoMapper;
using LIS.Express.ViewModels;
using MIVITIX.Core.DataTransferObjects.OrderEntry;

namespace App.Billing
{
    internal class WorksheetGlassProfile : Profile
    {
        public WorksheetGlassProfile()
        {
            // One way only: this profile defines no map from glass objects back to worksheet DTOs.
            CreateMap<WorksheetDTO, WorksheetGlassDTO>();
        }
    }
}
