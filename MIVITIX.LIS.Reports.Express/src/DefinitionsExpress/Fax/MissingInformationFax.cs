namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax
{
    /// <summary>The fax version of the missing information report (OrderMissingInformationReportBuilder.GetReportFaxVersion;
    /// its designer file is not in the tree): the same layout.</summary>
    public class MissingInformationFax : MissingInformation
    {
    }
}
