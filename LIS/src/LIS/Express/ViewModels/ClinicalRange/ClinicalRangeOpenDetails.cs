/*
 * Model for the details form of an open clinical range, mapped to and from the open DTO by
 * matching property names.
 */
using MIVITIX.Core.DataTransferObjects;

using System;

namespace LIS.Express.ViewModels.ClinicalRange
{
    public class ClinicalRangeOpenDetails : LISDTO
    {
        public DateTime EffectiveDate { get; set; }

        public int TestId { get; set; }

        /// <summary>
        /// Nullable, so a range can have no unit id.
        /// </summary>
        public int? MeasuringUnitId { get; set; }
            
        public string ReportComment { get; set; }
    }
}
