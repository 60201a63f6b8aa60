/*
 * Registers a one-way AutoMapper map from ResultAdditionalInfo to CriticalResultInfoDTO, with
 * members matched only by AutoMapper's naming conventions.
 */
using AutoMapper;

using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Domain.Data.ComplexTypes;

namespace MIVITIX.Core.Projections.Results
{
    public class CriticalResultInfoDTOProfile : Profile
    {
        public CriticalResultInfoDTOProfile()
        {
            _ = CreateMap<ResultAdditionalInfo, CriticalResultInfoDTO>();
        }
    }
}
