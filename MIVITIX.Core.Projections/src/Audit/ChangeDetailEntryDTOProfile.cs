/*
 * Defines an AutoMapper map from a change-detail audit entry to its DTO.
 */
using AutoMapper;
using EF = MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.DataTransferObjects.Audit;

namespace MIVITIX.Core.Projections.Audit
{
    public class ChangeDetailEntryDTOProfile : Profile
    {
        public ChangeDetailEntryDTOProfile()
        {
            // With no ForMember calls, every member is matched by name.
            CreateMap<EF.Audit.ChangeDetailEntry, ChangeDetailEntryDTO>();
        }
    }
}
