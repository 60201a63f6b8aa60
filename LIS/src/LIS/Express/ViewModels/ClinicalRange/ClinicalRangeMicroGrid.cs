/*
 * A grid row for a microbiology clinical range that keeps full organism and culture quantity
 * objects and joins their names into display strings.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;
using System.Linq;

namespace LIS.Express.ViewModels.ClinicalRange
{
    public class ClinicalRangeMicroGrid : LISDTO
    {
        public int? MoreThanOrganisms { get; set; }
        public ResultFlagMicro Flag { get; set; }
        public int TestId { get; set; }
        public List<OrganismDTO> Organisms { get; set; }
        public List<MIVITIX.Core.DataTransferObjects.Results.Microbiology.CultureQuantityDTO> CultureQuantities { get; set; }

        public string ReportComment { get; set; }

        /// <summary>
        /// Each organism shows its ShortName, or its Name when ShortName is null or empty: short
        /// names "A" and "" (with Name "B") give "A;B". Organisms must be set before this is read,
        /// since nothing here initializes it.
        /// </summary>
        public string OrganismDisplay => string.Join(";", Organisms.Select(i => string.IsNullOrEmpty(i.ShortName) ? i.Name : i.ShortName));
        /// <summary>
        /// Culture quantities use the same ShortName-or-Name rule and the same semicolon separator.
        /// </summary>
        public string CultureQuantityDisplay => string.Join(";", CultureQuantities.Select(i => string.IsNullOrEmpty(i.ShortName) ? i.Name : i.ShortName));

    }
}
