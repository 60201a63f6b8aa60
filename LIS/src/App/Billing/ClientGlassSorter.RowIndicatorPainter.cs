using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class ClientGlassSorter
    {
        /// <summary>
        /// Paints the row indicator of one requisition row once the row is loaded (DrawRowIndicator):
        /// a requisition whose background job is pending, queued or still processing gets indicator
        /// image 5, as in the order screens (OrderEntryForm2, BillingOrderActions.ApplyImageIndex).
        /// </summary>
        private sealed class RowIndicatorPainter
        {
            public RowIndicatorCustomDrawEventArgs DrawArgs;

            internal void ApplyRowIndicator(object row)
            {
                // Rows from the async source come wrapped in a thread-safe proxy.
                var requisition = (row as DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread)?.OriginalRow as RequisitionViewDTO ?? row as RequisitionViewDTO;
                if (requisition != null
                    && (requisition.RequisitionStatusJob == OrderRequisitionStatus.Pending || requisition.RequisitionStatusJob == OrderRequisitionStatus.Queued || requisition.RequisitionStatusJob == OrderRequisitionStatus.Processing))
                {
                    DrawArgs.Info.ImageIndex = 5;
                }
            }
        }
    }
}
