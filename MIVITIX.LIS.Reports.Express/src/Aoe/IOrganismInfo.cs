/*
 * Holds one microbiology organism entry as read-write properties: an integer id, several text
 * fields and a list of sensitivity view models.
 */
using System.Collections.Generic;
using MIVITIX.LIS.Reports.Express.ViewModels.Microbiology;

namespace Aoe
{
    /// <summary>
    /// it is show for microbiology organism 
    /// </summary>
    internal interface IOrganismInfo
    {
        int OrganismId { get; set; }
        
        string OrganismName { get; set; }

        string CultureQuantityName { get; set; }

        string OrganismComment { get; set; }
        
        string M2MOrganismComment { get; set; }

        /// <summary>
        /// The setter lets callers replace the whole sensitivity list at once.
        /// </summary>
        IList<MIcrobiologySensitivityViewModel> Sensitivity { get; set; }

    }
}
