/*
 * Holds up to four earlier results for one test, identified by TestId, TestCode and TestName. Each
 * numbered result slot has a collection date slot with the same number. The type is obsolete and
 * has no logic, so unfilled slots stay null.
 */
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports.LaboratoryResult
{
    [Obsolete("This wont be used anymore.")]
    public class PreviousResultViewModel
    {
        public int TestId { get; set; }
        public string TestCode { get; set; }
        public string TestName { get; set; }
        public string PreviousResult1 { get; set; }
        public string PreviousResult2 { get; set; }
        public string PreviousResult3 { get; set; }
        public string PreviousResult4 { get; set; }
        public string PreviousCollectionDate1 { get; set; }
        public string PreviousCollectionDate2 { get; set; }
        public string PreviousCollectionDate3 { get; set; }
        public string PreviousCollectionDate4 { get; set; }
    }
}
