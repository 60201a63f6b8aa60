/*
 * Defines an AutoMapper map that turns each audit entry into a metric row for one day.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit;
using EF = MIVITIX.Core.Domain.Data.Entities;

namespace MIVITIX.Core.Projections.Audit
{
    public class AuditEntryMetricDTOProfile : Profile
    {
        public AuditEntryMetricDTOProfile()
        {
            CreateMap<EF.Audit.AuditEntry, AuditEntryMetricDTO>()
                .ForMember(m => m.DateTime, m => m.MapFrom(f => System.Data.Entity.DbFunctions.TruncateTime(f.DateTime)))
                .ForMember(m => m.Amount, m => m.MapFrom(f => 1)); // aka count
        }
    }
}
