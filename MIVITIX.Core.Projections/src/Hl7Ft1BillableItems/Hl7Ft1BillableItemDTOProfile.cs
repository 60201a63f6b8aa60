/*
 * Registers a two-way AutoMapper mapping between the archive entity HL7FT1BilleableItem and the
 * billing DTO Hl7Ft1BillableItemDTO, by member name.
 */
using AutoMapper;

using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.Projections.Hl7Ft1BillableItems
{
    public class Hl7Ft1BillableItemDTOProfile : Profile
    {
        public Hl7Ft1BillableItemDTOProfile()
        {
            CreateMap<HL7FT1BilleableItem, Hl7Ft1BillableItemDTO>().ReverseMap();
        }
    }
}
