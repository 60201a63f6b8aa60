/*
 * Builds a MissingInformationRequiredInfoDTO from an Order by nesting three parts: the patient
 * client, the patient and the order itself. Each part is converted by the map AutoMapper holds for
 * that member's type.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.MissingInformation;
using MIVITIX.Core.DataTransferObjects.Reports.Common;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.Projections.Reports
{
    class MissingInformationRequiredInfoDTOProfile : Profile
    {
        public MissingInformationRequiredInfoDTOProfile()
        {
            CreateMap<Order, MissingInformationRequiredInfoDTO>()
                .ForMember(x => x.Client, x => { x.MapFrom(c => c.PatientClient); })
                .ForMember(x => x.Patient, x => { x.MapFrom(c => c.Patient); })
                .ForMember(x => x.Order, x => { x.MapFrom(c => c); })
                .ForMember(x => x.RequiredInfo, x => { x.Ignore(); })
            ;
        }

    }
}
