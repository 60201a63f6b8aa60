/*
 * Maps permissions both ways between DTO and entity, carrying the DTO's Expression into the
 * entity's MatchExpression and back.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Security;
using MIVITIX.Core.Domain.Data.Entities.System;

namespace MIVITIX.Core.Projections.Security
{
    internal class PermissionDTOProfile : Profile
    {
        public PermissionDTOProfile()
        {
            CreateMap<PermissionDTO, Permission>()
                .ForMember(d => d.MatchExpression, o => o.MapFrom(s => s.Expression))
                .ForMember(d => d.Active, o => o.MapFrom(s => true))
                .ReverseMap()
                .ForMember(d => d.Expression, o => o.MapFrom(s => s.MatchExpression));
        }
    }
}
