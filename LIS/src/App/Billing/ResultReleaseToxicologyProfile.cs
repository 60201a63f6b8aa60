/*
 * Registers an AutoMapper mapping between the toxicology release DTO and the release model,
 * reusing the base release mapping and working in both directions.
 */
#region

using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;

#endregion

namespace App.Billing
{
    class ResultReleaseToxicologyProfile : Profile
    {
        public ResultReleaseToxicologyProfile()
        {
            CreateMap<ResultReleaseToxicologyDTO, ToxicologyResultReleaseModel>()
                .IncludeBase<ResultReleaseDTO, ResultReleaseModel>()
                .ReverseMap();
        }
    }
}
