/*
 * Two read-write text fields: AdditionalCopies and ReportComent.
 */
namespace MIVITIX.LIS.Reports.Express.ViewModels.Base
{
    public interface IOrderInfoComment
    {
        string AdditionalCopies { get; set; }

        string ReportComent { get; set; }
    }
}
