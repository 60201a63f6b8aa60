/*
 * Registers AutoMapper maps in both directions between SalesmanDTO and SalesmanModel.
 */
using MIVITIX.Core.DataTransferObjects.LabManagement.Salesmen;


using AutoMapper;

namespace App.Billing
{
    internal class SalesmanMappingProfile : Profile
    {
        public SalesmanMappingProfile()
        {
            // ReverseMap also creates the SalesmanModel-to-SalesmanDTO map. By AutoMapper's
            // convention, members are matched by name.
            this.CreateMap<SalesmanDTO, SalesmanModel>().ReverseMap();
        }
    }
}
