/*
 * Maps M2MAntibioticGroupSensitivity, declaring AntibioticGroupId and SensitivityId as mapped
 * columns with default settings and no extra constraints.
 */
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sensitivities;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Results.Microbiology.Sensitivities
{
    class M2MAntibioticGroupSensitivityMap : LISEntityMap<M2MAntibioticGroupSensitivity>
    {
        public M2MAntibioticGroupSensitivityMap()
        {
            this.Property(x => x.AntibioticGroupId);
            this.Property(x => x.SensitivityId);
        }
    }
}
