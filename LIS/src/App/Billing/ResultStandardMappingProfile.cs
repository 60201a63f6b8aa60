/*
 * Defines AutoMapper maps between the standard result DTOs and TestResultItem in both directions,
 * plus a same-type map for the editable DTO.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Standard;

namespace App.Billing
{
    internal class ResultStandardMappingProfile : Profile
    {
        public ResultStandardMappingProfile()
        {
            CreateMap<ResultStandardDTO, TestResultItem>()
                .IncludeBase<ResultDTO, EditableResult>()
                .ReverseMap()
                .AfterMap((x, y) =>
                {
                    if (x.ValidRun != null)
                    {
                        y.Runs.Add(x.ValidRun);
                    }
                });

            CreateMap<ResultStandardEditableDTO, TestResultItem>()
                .IncludeBase<ResultEditableDTO, EditableResult>()
                .ForMember(x => x.ReferenceRange, z => z.MapFrom(y => y.ReferenceRange))
                .ReverseMap();
            CreateMap<ResultStandardEditableDTO, ResultStandardEditableDTO>();
        }
    }
}
