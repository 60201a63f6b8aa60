/*
 * Maps the Medication entity one way to MedicationBaseInfoDTO, matching every member by name
 * except Abbreviation.
 */
using AutoMapper;

using MIVITIX.Core.DataTransferObjects.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;

namespace MIVITIX.Core.Projections.Common.Medications
{
    public class MedicationBaseInfoDTOProfile : Profile
    {
        public MedicationBaseInfoDTOProfile()
        {
            // Abbreviation is read from Abreviation explicitly because name matching cannot pair
            // the two spellings.
            CreateMap<Medication, MedicationBaseInfoDTO>()
                .ForMember(m => m.Abbreviation, opt => opt.MapFrom(e => e.Abreviation));
        }
    }
}
