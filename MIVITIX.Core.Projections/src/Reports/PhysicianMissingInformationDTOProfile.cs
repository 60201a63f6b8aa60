/*
 * Maps a Physician to PhysicianMissingInformationDTO purely by AutoMapper's conventions, matching
 * destination members to same-named or flattened source members.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.MissingInformation;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.Projections.Reports
{
    class PhysicianMissingInformationDTOProfile : Profile
    {
        public PhysicianMissingInformationDTOProfile()
        {
            CreateMap<Physician, PhysicianMissingInformationDTO>()
            ;
        }

    }
}
