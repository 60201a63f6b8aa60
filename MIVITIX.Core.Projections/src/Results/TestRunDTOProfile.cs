using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.DataTransferObjects.Results;

namespace MIVITIX.Core.Projections.Results;

/// <summary>
/// Provides AutoMapper configurations between
/// a <see cref="TestRun"/> and a <see cref="TestRunDTO"/>. It maps the Source* values
/// of the <see cref="TestRunDTO"/> to the property values of the
/// TestRun.
/// </summary>
public class TestRunDTOProfile : Profile
{
    /// <summary>
    /// The default constructor for this Profile used in AutoMapper.
    /// </summary>
    public TestRunDTOProfile()
    {
        // Each Source member holds the run's current value. ReverseMap also maps a TestRunDTO back
        // onto a TestRun, so Source values are written to the run's properties. A Source member
        // added to one side without a ForMember here goes unmapped in both directions unless the
        // names already match.
        CreateMap<TestRun, TestRunDTO>()
               .ForMember(x => x.SourceActive, m => m.MapFrom(t => t.Active))
               .ForMember(x => x.SourceComments, m => m.MapFrom(t => t.Comments))
               .ForMember(x => x.SourceResult, m => m.MapFrom(t => t.Result))
               .ForMember(x => x.SourceSpecialResult, m => m.MapFrom(t => t.SpecialResult))
               .ForMember(x => x.SourceReportAs, m => m.MapFrom(t => t.ReportAs))
               .ForMember(x => x.SourceCutOff, m => m.MapFrom(t => t.Cutoff))
               .ForMember(x => x.SourceFlag, m => m.MapFrom(t => t.Flag))
               .ForMember(x => x.SourceDeltaCheckId, m => m.MapFrom(t => t.DeltaCheckId))
               .ForMember(x => x.SourceSymbol, m => m.MapFrom(t => t.Symbol))
               .ForMember(x => x.SourceToxicologyVerificationValue, m => m.MapFrom(t => t.ToxicologyVerificationValue))
               .ReverseMap();
    }
}
