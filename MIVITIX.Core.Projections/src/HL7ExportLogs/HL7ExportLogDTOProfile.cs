/*
 * Registers a two-way AutoMapper mapping between the HL7ExportLog entity and HL7ExportLogDTO,
 * matching members by name in both directions.
 */
using AutoMapper;

using MIVITIX.Core.DataTransferObjects.HL7ExportLogs;
using MIVITIX.Core.Domain.Data.Entities.HL7ExportLogs;

namespace MIVITIX.Core.Projections.HL7ExportLogs
{
    public class HL7ExportLogDTOProfile : Profile
    {
        public HL7ExportLogDTOProfile()
        {
            CreateMap<HL7ExportLog, HL7ExportLogDTO>().ReverseMap();
        }
    }
}
