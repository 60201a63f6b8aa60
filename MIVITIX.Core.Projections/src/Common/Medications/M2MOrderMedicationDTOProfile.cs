/*
 * Registers a one-way AutoMapper mapping from the M2MMedicationOrder entity to
 * M2MOrderMedicationDTO. Members are paired by name, and no reverse map is created.
 */
using AutoMapper;

using MIVITIX.Core.DataTransferObjects.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;

namespace MIVITIX.Core.Projections.Common.Medications
{
    public class M2MOrderMedicationDTOProfile : Profile
    {
        public M2MOrderMedicationDTOProfile()
        {
            CreateMap<M2MMedicationOrder, M2MOrderMedicationDTO>();
        }
    }
}
