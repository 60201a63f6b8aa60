namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.SubReports
{
    /// <summary>
    /// The required-information column of MissingInformation (its designer file is not in the tree): one line per
    /// RequiredInfo with the field required.
    /// </summary>
    public class subMissingInformationRequiredFieldColumn : FieldLinesReport
    {
        public subMissingInformationRequiredFieldColumn() : base(300, "RequiredField")
        {
        }
    }
}
