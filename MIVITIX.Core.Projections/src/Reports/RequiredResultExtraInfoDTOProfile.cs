/*
 * Maps an Order to RequiredResultExtraInfoDTO for invoices. It carries the order Id plus the
 * contact details of the order's patient client, read through the client's ZipCode, City and State
 * navigations.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.Projections.Reports
{
    class RequiredResultExtraInfoDTOProfile : Profile
    {
        public RequiredResultExtraInfoDTOProfile()
        {
            CreateMap<Order, RequiredResultExtraInfoDTO>()
            .ForMember(x => x.OrderId, x => { x.MapFrom(c => c.Id); })
            .ForMember(x => x.ClientCode, x => { x.MapFrom(c => c.PatientClient.Code); })
            .ForMember(x => x.ClientAddress, x => { x.MapFrom(c => c.PatientClient.Address); })
            .ForMember(x => x.ClientZipCode, x => { x.MapFrom(c => c.PatientClient.ZipCode.Code); })
            .ForMember(x => x.ClientCityName, x => { x.MapFrom(c => c.PatientClient.ZipCode.City.Name); })
            .ForMember(x => x.ClientState, x => { x.MapFrom(c => c.PatientClient.ZipCode.City.State.USPCode); })
            .ForMember(x => x.ClientPhone, x => { x.MapFrom(c => c.PatientClient.Phone); })
            .ForMember(x => x.ClientFax, x => { x.MapFrom(c => c.PatientClient.Fax); })

            ;
        }

    }
}
