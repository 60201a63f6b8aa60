/*
 * Configures AutoMapper maps between microbiology result DTOs and MicrobiologyTestResult, each
 * reusing a base result map through IncludeBase and running both ways through ReverseMap.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.MicrobiologyAlphas;

namespace App.Billing;

internal class MicrobiologyAlphaProfile : Profile
{
    public MicrobiologyAlphaProfile()
    {
        CreateMap<ResultMicrobiologyAlphaDTO, MicrobiologyTestResult>()
            .IncludeBase<ResultDTO, EditableResult>()
            .ReverseMap()
            .AfterMap((domain, dto) =>
            {
                // This runs on the reverse map: after members are copied, the single ValidRun is
                // appended to the DTO's Runs; a null ValidRun adds nothing.
                if (domain.ValidRun != null) dto.Runs.Add(domain.ValidRun);
            });

        CreateMap<ResultMicrobiologyAlphaEditableDTO, MicrobiologyTestResult>()
            .IncludeBase<ResultEditableDTO, EditableResult>()
            .ForMember(m => m.ReferenceRange, e => e.MapFrom(s => s.ReferenceRange))
            .ReverseMap();
        // A same-type map lets AutoMapper copy one editable DTO onto another.
        CreateMap<ResultMicrobiologyAlphaEditableDTO, ResultMicrobiologyAlphaEditableDTO>();
    }
}
