/*
 * Join row linking an antibiotic group to a billing sensitivity; each key sits beside its
 * navigation and follows the navigation-name-plus-Id pattern.
 */
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;

namespace MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sensitivities
{
    public class M2MAntibioticGroupSensitivity : LISEntity
    {
        public virtual AntibioticGroup AntibioticGroup { get; set; }
        public int AntibioticGroupId { get; set; }

        public virtual BillingSensitivity Sensitivity { get; set; }
        public int SensitivityId { get; set; }
    }
}
