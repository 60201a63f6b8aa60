/*
 * Registers an AutoMapper map from UpdatedResultAdditionalInfo to its DTO.
 */
using AutoMapper;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.DataTransferObjects.Results;

namespace MIVITIX.Core.Projections.Results;

public class UpdatedResultAdditionalInfoDTOProfile : Profile
{
    public UpdatedResultAdditionalInfoDTOProfile()
    {
        // Properties map by AutoMapper's name-matching convention.
        CreateMap<UpdatedResultAdditionalInfo, UpdatedResultAdditionalInfoDTO>();
    }
}
