namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax
{
    /// <summary>The fax version of the requisition log (RequisitionLogByReqBuilder.GetReportFaxVersion): the same lines.</summary>
    public class RequisitionLogFax : RequisitionLog
    {
    }
}
