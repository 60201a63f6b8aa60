/*
 * A flat record for one row of a non-microbiology laboratory result report, holding test names,
 * the formatted result, flag, unit and reference range for an order. It is obsolete and has no
 * constructor or logic, so every member keeps its default until set.
 */
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports.LaboratoryResult
{
    [Obsolete("This wont be used anymore.")]
    public class NormalResultViewModel
    {
        public int OrderId { get; set; }
        public bool IsAbnormal { get; set; }
        public string GroupTestname { get; set; }
        public string ParentTestName { get; set; }
        public string TestShortName { get; set; }
        public string ResultReportComment { get; set; }
        public string ResultFormatted { get; set; }
        public string StatusValue { get; set; }
        public string ResultComment { get; set; }
        public string Flag { get; set; }
        public string MeasuringUnit { get; set; }

        public string ReferenceRange { get; set; }

        public int AmountOfPhysicians { get; set; }
        public int OrderPhysicianIndex { get; set; }
        public string ClinicalRangeComment { get; set; }
        /// <summary>
        /// GroupTestOrder is a string here, so ordering by it compares text: "10" sorts before "9".
        /// </summary>
        public string GroupTestOrder { get; set; }
        public int TestSort { get; set; }
        public int TestId { get; set; }
    }
}
