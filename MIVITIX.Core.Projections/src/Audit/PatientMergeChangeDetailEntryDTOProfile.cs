/*
 * AutoMapper maps that turn orders, requisitions, standing orders and billing transactions into
 * one change-detail entry shape, so records of different kinds can be listed together in a patient
 * merge audit. Each map fills the same five members: an owner id, a date, a fixed log type naming
 * the record kind, a fixed property-name label, and the value under that label. AutoMapper picks
 * the map by the source type it is given.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Projections.Audit
{
    public class PatientMergeChangeDetailEntryDTOProfile : Profile
    {
        public PatientMergeChangeDetailEntryDTOProfile()
        {
            CreateMap<Order, PatientMergeChangeDetailEntryDTO>()
                .ForMember(x => x.OwnerId, opt => opt.MapFrom(src => src.Id))
                .ForMember(x => x.Date, opt => opt.MapFrom(src => src.OrderDate))
                .ForMember(x => x.LogType, opt => opt.MapFrom(src => LogType.OrderAdditionRemoval))
                .ForMember(x => x.PropertyName, opt => opt.MapFrom(src => "Code"))
                .ForMember(x => x.Value, opt => opt.MapFrom(src => src.CodeValue));

            CreateMap<Requisition, PatientMergeChangeDetailEntryDTO>()
                .ForMember(x => x.OwnerId, opt => opt.MapFrom(src => src.Id))
                .ForMember(x => x.Date, opt => opt.MapFrom(src => src.OrderDate))
                .ForMember(x => x.LogType, opt => opt.MapFrom(src => LogType.RequisitionAdditionRemoval))
                .ForMember(x => x.PropertyName, opt => opt.MapFrom(src => "Code"))
                .ForMember(x => x.Value, opt => opt.MapFrom(src => src.CodeValue));

            // Unlike the other maps, OwnerId comes from PatientId and not the record's own Id, and
            // the record's Id becomes the Value under the label "Id". For example, a standing
            // order with Id 7 for patient 3 gives OwnerId 3 and Value 7.
            CreateMap<StandingOrder, PatientMergeChangeDetailEntryDTO>()
                .ForMember(x => x.OwnerId, opt => opt.MapFrom(src => src.PatientId))
                .ForMember(x => x.Date, opt => opt.MapFrom(src => src.CreatedDate))
                .ForMember(x => x.LogType, opt => opt.MapFrom(src => LogType.StandingOrderAdditionRemoval))
                .ForMember(x => x.PropertyName, opt => opt.MapFrom(src => "Id"))
                .ForMember(x => x.Value, opt => opt.MapFrom(src => src.Id));

            CreateMap<BillingTransaction, PatientMergeChangeDetailEntryDTO>()
                .ForMember(x => x.OwnerId, opt => opt.MapFrom(src => src.Id))
                .ForMember(x => x.Date, opt => opt.MapFrom(src => src.Date))
                .ForMember(x => x.LogType, opt => opt.MapFrom(src => LogType.InvoiceAdditionRemoval))
                .ForMember(x => x.PropertyName, opt => opt.MapFrom(src => "Code"))
                .ForMember(x => x.Value, opt => opt.MapFrom(src => src.Code));
        }
    }
}
