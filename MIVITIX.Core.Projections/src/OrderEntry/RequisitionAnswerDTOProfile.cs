/*
 * Maps RequisitionAnswer to RequisitionsAnswerDTO one way only, pairing members purely by
 * AutoMapper's name conventions without custom rules.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.AOEs;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;

namespace MIVITIX.Core.Projections.OrderEntry
{
    public class RequisitionAnswerDTOProfile : Profile
    {
        public RequisitionAnswerDTOProfile()
        {
            CreateMap<RequisitionAnswer, RequisitionsAnswerDTO>();
        }
    }
}
