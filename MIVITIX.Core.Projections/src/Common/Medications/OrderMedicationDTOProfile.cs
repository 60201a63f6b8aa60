/*
 * Maps a Medication to OrderMedicationDTO and replaces its patient and confirmatory-test
 * collections with sequences of their ids.
 */
using System.Linq;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;

namespace MIVITIX.Core.Projections.Common.Medications
{
    public class OrderMedicationDTOProfile : Profile
    {
        public OrderMedicationDTOProfile()
        {
            CreateMap<Medication, OrderMedicationDTO>()
                .ForMember(m => m.Patients, m => m.MapFrom(f => f.Patients.Select(x => x.Id)))
                .ForMember(m => m.ConfirmatoryTestIds, m => m.MapFrom(f => f.ConfirmatoryTests.Select(x => x.Id)));
        }
    }
}
