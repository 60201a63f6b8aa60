namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// A column of BlankRequisition (its designer file is not in the tree): one line per
    /// BlankRequisitionLinesViewModel with the line and its child line.
    /// </summary>
    public class subBlankRequisitionLines : FieldLinesReport
    {
        public subBlankRequisitionLines() : base(132, "Line", "LineChild")
        {
        }
    }
}
