/*
 * Registers the AutoMapper maps that load an EditableOrderResult from an OrderResultDTO and
 * convert it to and from OrderResultEditableDTO.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.Results;

namespace App.Billing
{
    class EditableOrderResultProfile : AutoMapper.Profile
    {
        public EditableOrderResultProfile()
        {
            // IncludeBase reuses the PatientOrder map's member rules; the three lists are ignored,
            // so a newly built destination keeps its constructor's empty lists.
            CreateMap<OrderResultDTO, EditableOrderResult>()
                .IncludeBase<OrderResultDTO, PatientOrder>()
                .ForMember(x => x.Medications, x => x.Ignore())
                .ForMember(x => x.Physicians, x => x.Ignore())
                .ForMember(x => x.InstrumentFiles, x => x.Ignore());

            CreateMap<EditableOrderResult, OrderResultEditableDTO>()
                .IncludeBase<PatientOrder, OrderResultEditableDTO>()
                .ReverseMap()
                .IncludeBase<OrderResultEditableDTO, PatientOrder>();
        }
    }
}
