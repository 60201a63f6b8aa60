/*
 * Maps ResultReleaseMicrobiologyAlphaDTO to ResultReleaseMicrobiologyAlphaModel both ways, reusing
 * the ResultReleaseDTO-to-ResultReleaseModel map for inherited members through IncludeBase.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.MicrobiologyAlphas;

namespace App.Billing;

internal class ResultReleaseMicrobiologyAlphaProfile : Profile
{
    public ResultReleaseMicrobiologyAlphaProfile()
    {
        CreateMap<ResultReleaseMicrobiologyAlphaDTO, ResultReleaseMicrobiologyAlphaModel>()
            .IncludeBase<ResultReleaseDTO, ResultReleaseModel>()
            .ReverseMap();
    }
}
