namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax
{
    /// <summary>The fax version of the order log (OrderLogBuilder.GetReportFaxVersion): the same lines.</summary>
    public class OrderLogFax : OrderLog
    {
    }
}
