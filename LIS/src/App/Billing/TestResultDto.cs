/*
 * Holds one test result with its flag, reference range, report comment and effective date.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;
using System;

namespace App.Billing
{
    internal class TestResultDto: LISDTO
    {
        public string Result { get; set; }
        public ResultFlagAlpha Flag { get; set; }
        public string ReferenceRange { get; set; }
        public string ReportComment { get; set; }
        public DateTime EffectiveDate { get; set; }
        public bool ExcludeFromReports { get; set; }
        public int TestId { get; set; }
        
        /// <summary>
        /// Effective only when the inherited Active flag is set and the date is not later than
        /// local now.
        /// </summary>
        public bool IsEffective => Active && EffectiveDate <= DateTime.Now;
    }
}
