namespace App.Billing
{
    using System.Linq;
    using AutoMapper;
    using LIS.Automapper;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
    using MIVITIX.Core.DataTransferObjects.Results;

    internal class OrderResultProfile2 : Profile
    {
        public OrderResultProfile2()
        {
            CreateMap<OrderResultDTO, PatientOrder>()
                .ForMember(x => x.MainTests, opt => opt.MapFrom(src => src.MainTests))
                .ForMember(x => x.Results, opt => opt.Ignore())//Automatic this functionality setup on DataTransferObject - Needed for entering results in List View
                .ForMember(x => x.PatientCode, opt => opt.Ignore())
                .ForMember(x => x.InternalComments, opt => opt.Ignore());

            // The reverse map copies order fields back from the editable DTO, while result entries
            // are handled in AfterMap below.
            CreateMap<PatientOrder, OrderResultEditableDTO>().ReverseMap()
                .ForMember(x => x.Results, opt => opt.Ignore())// Ignored because they need a custom mapping for TextResults.
                .AfterMap((source, dest) =>
                {
                    foreach (var c in source.Results) //Mapping TextResults - In order to get editable Result on Text Method.
                    {
                        // Maps onto the existing entry with the same Id so it is updated in place.
                        // SingleOrDefault throws if two entries share that Id, and with no match
                        // the mapped object is never added to dest.Results.
                        LISMapper.Instance.Mapper.Map<ResultEditableDTO, EditableResult>(c,
                            dest.Results.SingleOrDefault(r => r.Id == c.Id));
                    }
                });
        }

    }
}
