/*
 * Polls once a second until cancelled. Visible rows with a positive PatientID whose ids are not in
 * pendingIds are handed to ApplyChargeSelection on the UI thread. While pendingIds has entries,
 * select-all is turned off and the job statuses of those ids are fetched, and charges for ids no
 * longer Pending go to ApplyChargesByOrder. DrawStatusIcon paints spinnerFrame in the row
 * indicator of any row whose JobStatus is not the Verified text.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DevExpress.XtraGrid.Views.Grid;

namespace App.Billing
{
    internal partial class InvoiceBatchProcessor : ScannerForm
    {
        private async Task RefreshLoopAsync(CancellationToken cancelToken)
        {
            while (!cancelToken.IsCancellationRequested)
            {
                try
                {

                    // Rows with a PatientID of zero or less are never tracked.
                    IList<int> ordertoProcess = fieldAccess.GetVisibleRows().Where(d => d.PatientID > 0).Select(x => x.Id).ToArray();

                    if (ordertoProcess.Any())
                    {
                        // Except leaves out ids already pending, so they are not applied again;
                        // e.g. visible 1,2,3 with pending {2} gives 1 and 3.
                        var incompleteOrder = ordertoProcess.Except(this.pendingIds).ToList();

                        if (incompleteOrder.Any())
                        {
                            InvokeOnUiThread2<List<InvoiceClientPatientDTO>>(ApplyChargeSelection, fieldAccess.GetVisibleRows().Where(d => incompleteOrder.Contains(d.Id)).ToList());
                        }

                        if (pendingIds.Any())
                        {
                            // Select-all stays off while any order is pending, and both else
                            // branches below turn it back on.
                            InvokeOnUiThread3(() => invoiceGrid.EnableSelectAll(false));
                            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
                            using (var invoicePatientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientService>())
                            {
                                // Only orders whose status has moved past Pending are kept;
                                // still-pending ids are checked again on the next pass.
                                var statuses = service.GetOrderJobStatus(this.pendingIds).Where(x => x.Value != OrderRequisitionStatus.Pending);

                                var orderRequisitonProccedIds = statuses.Select(d => d.Key).ToList(); 

                                if (orderRequisitonProccedIds.Any())
                                {
                                    var invoicesCharges = invoicePatientService.GetChargesByOrderIds(orderRequisitonProccedIds);
                                    InvokeOnUiThread2<Dictionary<int, List<ChargeClientPatientDTO>>>(ApplyChargesByOrder, invoicesCharges);
                                }
                            }
                        }
                        else
                        {
                            InvokeOnUiThread3(() => invoiceGrid.EnableSelectAll(true));
                        }
                    }
                    else
                    {
                        InvokeOnUiThread3(() => invoiceGrid.EnableSelectAll(true));
                    }


                    // The delay takes the token, so cancelling ends the wait at once; the
                    // exception is caught and the while condition then stops the loop.
                    await Task.Delay(1000, cancelToken);
                }
                catch (System.OperationCanceledException)
                {
                    // Expected when token is cancelled.
                }
            }

        }

        private void DrawStatusIcon(RowIndicatorCustomDrawEventArgs drawArgs, object row)
        {

            InvoiceClientPatientDTO dto = row as InvoiceClientPatientDTO;
            if (dto == null) return;
            // Any other text, including null or empty, counts as not verified and gets the
            // spinner.
            var status = dto.JobStatus == EnumHelper.ValueToString(OrderRequisitionStatus.Verified, true);

            if (!status)
            {
                // Clearing the image index keeps the default glyph out, so the painter draws only
                // the indicator background under the spinner.
                drawArgs.Info.ImageIndex = -1;
                var pt = new Point();
                // Centres the frame; e.g. bounds Y 100, height 20 and frame height 16 give 100 +
                // 10 - 8 = 102.
                pt.Y = drawArgs.Bounds.Y + (drawArgs.Bounds.Size.Height / 2) - (this.spinnerFrame.Size.Height / 2);
                pt.X = drawArgs.Bounds.X + (drawArgs.Bounds.Size.Width / 2) - (this.spinnerFrame.Size.Width / 2);
                drawArgs.Painter.DrawObject(drawArgs.Info);
                drawArgs.Cache.DrawImage(this.spinnerFrame, pt);

                // Handled keeps the grid's default drawing from painting over the spinner, while
                // verified rows get the default.
                drawArgs.Handled = true;
            }
        }
    }
}
