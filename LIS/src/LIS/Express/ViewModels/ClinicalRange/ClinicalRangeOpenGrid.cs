/*
 * Grid row for an open clinical range, showing its effective date and its unit as text.
 */
using MIVITIX.Core.DataTransferObjects;

using System;

namespace LIS.Express.ViewModels.ClinicalRange
{
    public class ClinicalRangeOpenGrid : LISDTO
    {
        public DateTime EffectiveDate { get; set; }

        public string UnitOfMeasure { get; set; }
    }
}
