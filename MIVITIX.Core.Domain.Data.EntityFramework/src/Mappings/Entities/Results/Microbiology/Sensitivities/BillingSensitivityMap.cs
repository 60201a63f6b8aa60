/*
 * Puts a unique database index on BillingSensitivity.Code, so saving a second row with an existing
 * Code is rejected.
 */
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sensitivities;


namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Results.Microbiology.Sensitivities
{
    class BillingSensitivityMap : LISEntityMap<BillingSensitivity>
    {
        public BillingSensitivityMap()
        {
            this.HasIndex(b => b.Code).IsUnique();
        }
    }
}
