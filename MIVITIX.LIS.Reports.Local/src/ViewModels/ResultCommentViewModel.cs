namespace MIVITIX.LIS.Reports.Local.ViewModels
{
    /// <summary>
    /// One printed comment row (OrderReportHelpers): the alert or result comment, the report comment and the
    /// clinical-range comment side by side, numbered by index from 1.
    /// </summary>
    public class ResultCommentViewModel
    {
        public int Id { get; set; }
        public bool HideComments { get; set; }
        public string ResultComment { get; set; }
        public string TestReportComment { get; set; }
        public string ClinicalRangeComment { get; set; }
        public int index { get; set; }
    }
}
