/*
 * Stores text fields for the order given by OrderId and implements IOrderInfoComment, using plain
 * auto-properties with no checks.
 */
namespace MIVITIX.LIS.Reports.Express.ViewModels.Base
{
    public class OrderInfoCommentViewModel : IOrderInfoComment
    {
        public OrderInfoCommentViewModel()
        {
        }

        public int OrderId { get; set; }

        public string AdditionalCopies { get; set; }

        public string ReportComent { get; set; }

        public string CancellationReason { get; set; }

        public string ReportCommentTitle { get; set; }
    }
}
