/*
 * Registers two-way AutoMapper maps between the core rack and rack-slot transfer objects and their
 * form-side rack and slot counterparts.
 */
namespace App.Billing
{
    class RackSlotProfile : AutoMapper.Profile
    {
        public RackSlotProfile() :
        base()
        {
            base.CreateMap<MIVITIX.Core.DataTransferObjects.SpecimenStorage.RackDTO, LIS.Express.Forms.SpecimenStorage.RackDTO>().ReverseMap();
            AutoMapper.IMappingExpression<LIS.Express.Forms.SpecimenStorage.SlotDTO, MIVITIX.Core.DataTransferObjects.SpecimenStorage.RackSlotDTO> slotMapping = base.CreateMap<MIVITIX.Core.DataTransferObjects.SpecimenStorage.RackSlotDTO, LIS.Express.Forms.SpecimenStorage.SlotDTO>().ReverseMap();
            // ReverseMap returned the form-slot-to-core direction, so this member rule applies
            // only when mapping SlotDTO back to RackSlotDTO.
            slotMapping.ForMember(destination => destination.Coordinates, options => options.MapFrom(source => source.Coordinates));
        }
    }
}
