/*
 * Maps a Case entity to CaseReleaseDTO using AutoMapper's default by-name matching, with no custom
 * member rules.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;

namespace MIVITIX.Core.Projections.Common.Cases
{
    public class CaseReleaseDTOProfile : Profile
    {
        public CaseReleaseDTOProfile()
        {
            CreateMap<Case, CaseReleaseDTO>();
        }
    }
}
