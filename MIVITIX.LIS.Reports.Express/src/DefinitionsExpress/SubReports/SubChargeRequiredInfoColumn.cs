namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.SubReports
{
    /// <summary>
    /// A column of RejectionReport (its designer file is not in the tree; SubRequiredInfoColumn draws the other
    /// two): one line per MissingInformationRequiredFieldViewModel with the charge and the field it requires.
    /// </summary>
    public class SubChargeRequiredInfoColumn : FieldLinesReport
    {
        public SubChargeRequiredInfoColumn() : base(150, "ChargeName", "RequiredField")
        {
        }
    }
}
