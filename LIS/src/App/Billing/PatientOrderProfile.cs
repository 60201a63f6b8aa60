using AutoMapper;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    /// <summary>
    /// Profile holding two maps into OrderReport: AdditionalFeeItem supplies order and patient
    /// fields (PatientName is "LastName FirstName", e.g. "Smith Anna"), PathologyResult2 supplies
    /// test id and status. Every OrderReport member these sources cannot fill is ignored
    /// explicitly, so configuration validation does not report it as unmapped. Both sources share
    /// Id, which lands in OrderId from one and M2MOrderTestId from the other. Members not named in
    /// a map are matched by identical names.
    /// </summary>
    internal class PatientOrderProfile : Profile
    {

        /// <summary>
        /// Defines how patient orders and pathology results map to order reports.
        /// Only members whose names differ between source and destination, or that must be skipped, are configured here.
        /// </summary>
        public PatientOrderProfile()
        {
            //dest => dest.value >> Destination property / act.MapFrom => src.value >> Source property
            CreateMap<AdditionalFeeItem, OrderReport>()
                .ForMember(dest => dest.OrderId, act => { act.MapFrom(src => src.Id); })
                .ForMember(dest => dest.OrderDateTime, act => { act.MapFrom(src => src.OrderDate); })
                .ForMember(dest => dest.CollectionDateTime, act => { act.MapFrom(src => src.CollectionDate); })
                .ForMember(dest => dest.PatientName, act => { act.MapFrom(src => string.Format("{0} {1}", src.LastName, src.FirstName)); })
                .ForMember(dest => dest.PatientBirthDate, act => { act.MapFrom(src => src.BirthDate); })
                .ForMember(dest => dest.PatientGender, act => { act.MapFrom(src => src.Gender); })
                .ForMember(dest => dest.PatientUnit, act => { act.MapFrom(src => src.Unit); })
                .ForMember(dest => dest.Diagnoses, act => { act.Ignore(); })
                .ForMember(dest => dest.Medications, act => { act.Ignore(); })
                .ForMember(dest => dest.AddtionalFees, act => { act.Ignore(); })
                .ForMember(dest => dest.SpecimenCollected, act => { act.Ignore(); })
                .ForMember(dest => dest.CollectionSites, act => { act.Ignore(); })
                .ForMember(dest => dest.LifeStages, act => { act.Ignore(); });

            //Mapping for test results
            CreateMap<PathologyResult2, OrderReport>()
                 .ForMember(dest => dest.M2MOrderTestId, act => { act.MapFrom(src => src.Id); })
                 .ForMember(dest => dest.TestStatus, act => { act.MapFrom(src => src.Status); });
        }

    }
}
