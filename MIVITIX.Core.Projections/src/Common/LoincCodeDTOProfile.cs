/*
 * Registers a one-way AutoMapper mapping from the LoincCode entity to LOINCCodeDTO, matching
 * members by name.
 */
using AutoMapper;

using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.Domain.Data.Entities.Common;

namespace MIVITIX.Core.Projections.Common
{
    public class LOINCCodeDTOProfile : Profile
    {
        public LOINCCodeDTOProfile()
        {
            CreateMap<LoincCode, LOINCCodeDTO>();
        }
    }
}
