/*
 * Fills three lookup editors, for procedures, organisms and sensitivities, each the same way. Each
 * loads every record from its service, takes display and value member names from resource strings,
 * then adds Code, Name and status columns. The three methods differ only in the service they load
 * from and in the DelegateCache callback applied to the status column.
 */
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Sensitivities;

namespace App.Billing
{
    internal partial class BillingGridFilters : EntityEditForm
    {
        private void SortProcedures(
            LookupEditor<ProcedureDTO> lookup)
        {
            // Resource 82514 feeds both the third SetSource argument and the value member, 160931
            // feeds the display member, and the second SetSource argument is left null.
            lookup
                .SetSource(
                    procedureService.GetAll(),
                    null,
                    ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(160931))
                .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn(x => x.Code)
                .AddColumn(x => x.Name)
                .AddColumn(x => x.StatusFormatted,
                  DelegateCache.Instance.ConfigureProcedureValue);
        }

        private void SortOrganisms(
            LookupEditor<OrganismDTO> lookup)
        {
            // Same chain as for procedures, with organism records and the organism status
            // callback.
            lookup
                .SetSource(
                    organismService.GetAll(),
                    null,
                    ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(160931))
                .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn(x => x.Code)
                .AddColumn(x => x.Name)
                .AddColumn(x => x.StatusFormatted,
                  DelegateCache.Instance.ConfigureOrganismValue);
        }

        private void SortSensitivities(
            LookupEditor<SensitivityDTO> lookup)
        {
            // Same chain again for sensitivities, whose status column uses the sensitivity
            // callback.
            lookup
                .SetSource(
                    sensitivityService
                    .GetAll(),
                    null,
                    ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(160931))
                .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn(x => x.Code)
                .AddColumn(x => x.Name)
                .AddColumn(x => x.StatusFormatted,
                  DelegateCache.Instance.ConfigureSensitivityValue);
        }
    }
}
