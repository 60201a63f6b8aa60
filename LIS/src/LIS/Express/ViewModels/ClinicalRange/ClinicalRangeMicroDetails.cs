/*
 * Holds a microbiology clinical range for editing, referring to organisms and culture quantities
 * only by integer ids.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;

namespace LIS.Express.ViewModels.ClinicalRange
{
    public class ClinicalRangeMicroDetails : LISDTO
    {
        /// <summary>
        /// Both id lists start empty rather than null, so a new instance can be enumerated or added
        /// to straight away.
        /// </summary>
        public ClinicalRangeMicroDetails()
        {
            Organisms = new List<int>();
            CultureQuantities = new List<int>();
        }

        public int? MoreThanOrganisms { get; set; }
        public ResultFlagMicro Flag { get; set; }
        public int TestId { get; set; }
        public List<int> Organisms { get; set; }

        public List<int> CultureQuantities { get; set; }

        public string ReportComment { get; set; }

    }
}
