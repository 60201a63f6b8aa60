namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax
{
    /// <summary>The fax version of the cumulative result (the cumulative builders' GetReportFaxVersion): the same lines.</summary>
    public class CummulativeResult2Fax : CummulativeResult2
    {
    }
}
