using System.Linq;
namespace App.Billing {

    using DevExpress.XtraGrid.Views.Grid;
    using LIS.Express.Forms.Billing.Enums;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
    using MIVITIX.Core.DataTransferObjects.Billing;
    using MIVITIX.Core.DataTransferObjects.Billing.Enums;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Environment;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    ///     The insurance invoice form
    /// </summary>
    internal partial class InsuranceInvoiceForm : ScannerForm {

        #region Administrator

        /// <summary>
        ///     Loads the automatic refresh.
        /// </summary>
        /// <param name="cancellation">The cancellation token.</param>
        /// <returns></returns>
        private Task LoadAutoRefresh(CancellationToken cancellation) {
            // The loop runs on a thread-pool thread, so every grid or selection change is passed
            // to the UI thread through the InvokeOnUiThread helpers. Cancellation ends it: the
            // delay throws OperationCanceledException, which is swallowed, and the loop condition
            // then exits.
            return Task.Run(async () => {
                while (!cancellation.IsCancellationRequested) {
                    try {
                        // Active means any row whose job has not reached Completed. This is read
                        // from the grid items, not the server.
                        var activeIds = this.invoiceInsurances.GetVisibleRows()
                                            .Where(x => x.JobStatus != OrderRequisitionStatus.Completed)
                                            .Select(x => x.Id)
                                            .ToArray();
                        if (activeIds.Any()) {
                            // Only active ids not already in chargeIds are handed to
                            // ProcessSelectedInvoices. Rows already tracked are not processed
                            // again on this poll.
                            var newIds = activeIds.Except(this.chargeIds).ToList();
                            if (newIds.Any()) {
                                this.InvokeOnUiThread2(
                                    this.ProcessSelectedInvoices,
                                    this.invoiceInsurances.GetVisibleRows().Where(x => newIds.Contains(x.Id)).ToList());
                            }

                            // Select-all stays disabled while any charge id is being tracked. It
                            // is enabled when active rows exist but none is tracked, and
                            // re-enabled when no row is active at all.
                            if (this.chargeIds.Any()) {
                                this.InvokeOnUiThread3(this.DisableSelectAllRows);
                                // Both services are created and disposed on every poll that has
                                // tracked ids. They are not held across the delay.
                                using (var orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
                                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>()) {
                                    // Job status for tracked ids comes from the order service.
                                    // Charges are fetched only for ids the server reports as
                                    // Completed, so unfinished jobs are asked about again on the
                                    // next poll.
                                    var completedIds = orderService.GetOrderJobStatus(this.chargeIds)
                                                                   .Where(x => x.Value == OrderRequisitionStatus.Completed)
                                                                   .Select(x => x.Key)
                                                                   .ToList();
                                    if (completedIds.Any()) {
                                        var charges = service.GetChargesByOrderIds(completedIds);
                                        this.InvokeOnUiThread2(this.UpdateCompletedCharges, charges);
                                    }
                                }
                            }
                            else {
                                this.InvokeOnUiThread3(this.EnableSelectAllRows);
                            }
                        }
                        else {
                            this.InvokeOnUiThread3(this.ReenableSelectAllRows);
                        }

                        // Task.Delay reads MaxElementCount as milliseconds between polls.
                        // Cancelling the token ends the wait early.
                        await Task.Delay(MaxElementCount, cancellation);
                    } catch (OperationCanceledException) {
                    }
                }
            });
        }

        /// <summary>
        ///     Gets the orders by ids.
        /// </summary>
        /// <param name="ids">The ids.</param>
        /// <returns></returns>
        private Task<IEnumerable<int>> GetOrdersByIds(IEnumerable<int> ids) {
            // Locking, name lookup and release all use ConcurrenceArea.BillInvoiceForm. A release
            // only matches orders taken under that same area.
            return Task.Run(() => this.billingState.AcquireLocks<Order>(ids.ToArray(), ConcurrenceArea.BillInvoiceForm));
        }

        /// <summary>
        ///     Gets the order names by ids.
        /// </summary>
        /// <param name="ids">The ids.</param>
        /// <returns></returns>
        private Task<Dictionary<int, string>> GetOrderNamesByIds(IEnumerable<int> ids) {
            return Task.Run(() => this.billingState.GetLockOwners<Order>(ids, ConcurrenceArea.BillInvoiceForm));
        }

        /// <summary>
        ///     Releases the orders.
        /// </summary>
        /// <param name="ids">The ids.</param>
        /// <returns></returns>
        private Task ReleaseOrders(IEnumerable<int> ids) {
            // Call this with the same ids that were taken through GetOrdersByIds, so other screens
            // can edit those orders again.
            return Task.Run(() => this.billingState.ReleaseLocks<Order>(ids, ConcurrenceArea.BillInvoiceForm));
        }

        /// <summary>
        ///     Gets the invoice by identifier.
        /// </summary>
        /// <param name="invoiceId">The invoice identifier.</param>
        /// <returns></returns>
        private async Task<List<InvoiceInsuranceDTO>> GetInvoiceById(int invoiceId) {
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>()) {
                // The await sits inside the using block, so the service is disposed only after the
                // query has finished.
                return await Task.Run(() => service.GetInvoiceByID(invoiceId).ToList());
            }
        }

        /// <summary>
        ///     Gets the invoices by order ids.
        /// </summary>
        /// <param name="orderIds">The order ids.</param>
        /// <returns></returns>
        private async Task<List<InvoiceInsuranceDTO>> GetInvoicesByOrderIds(List<int> orderIds) {
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>()) {
                return await Task.Run(() => {
                    List<InvoiceInsuranceDTO> invoice;
                    // In Update mode with an invoice id, the single invoice is reloaded and
                    // orderIds is ignored.
                    if (this.formStatus == InvoiceFormStatus.Update &&
                        this.invoiceId.HasValue) {
                        invoice =
                            service.GetInvoiceByID(this.invoiceId.Value).ToList();
                    }
                    else {
                        invoice =
                            service.GetInvoicesByOrderIds(orderIds).ToList();
                    }

                    return invoice;
                });
            }
        }

        /// <summary>
        ///     Sends the invoices of the orders to insurance billing.
        /// </summary>
        /// <param name="orderIds">The order ids.</param>
        /// <returns></returns>
        private async Task SendInvoicesAsync(IEnumerable<int> orderIds) {
            // Ids are reordered before invoices are fetched, so invoices come back for the
            // reordered list rather than the caller's order.
            var ids = await Task.Run(() => this.ReorderChargeIdsAsync(orderIds));
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>()) {
                var invoices = await Task.Run(() => service.GetInvoicesByOrderIds(ids).ToList());
                // SendInsuranceBilling takes the list by ref and runs on the UI thread, since it
                // works with form state.
                this.InvokeOnUiThread3(() => this.SendInsuranceBilling(ref invoices));
            }
        }

        #endregion Administrator

        #region Grid Custom

        /// <summary>
        ///     Handles the CustomDrawRowIndicator event of the GvInvoice control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">
        ///     The <see cref="DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs" /> instance containing the
        ///     event data.
        /// </param>
        private void GvInvoice_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e) {
            // Completed rows keep the grid's default indicator. Rows still in process get the
            // current animation frame instead.
            Action<object> drawIndicator = dr => {
                if (!(dr is InvoiceInsuranceDTO invoice)) {
                    return;
                }

                if (invoice.JobStatus != OrderRequisitionStatus.Completed) {
                    // Clearing the image index stops the default indicator icon, while DrawObject
                    // still paints the indicator background and border.
                    e.Info.ImageIndex = -1;
                    // The frame is centred in the cell. For a cell at X=0 that is 40 wide, with a
                    // 16-wide frame, the image starts at 0 + 20 - 8 = 12. The same rule applies
                    // vertically.
                    var imagePoint = new Point(
                        e.Bounds.X + e.Bounds.Size.Width / 2 - this.currentFrame.Size.Width / 2,
                        e.Bounds.Y + e.Bounds.Size.Height / 2 - this.currentFrame.Size.Height / 2);

                    e.Painter.DrawObject(e.Info);
                    e.Cache.DrawImage(this.currentFrame, imagePoint);
                    // Setting Handled keeps the grid from painting its own indicator over the
                    // frame.
                    e.Handled = true;
                }
            };

            // Group rows and invalid handles return something other than an InvoiceInsuranceDTO,
            // so they fall through to default drawing.
            drawIndicator(this.invoiceInsurances.GetGridView().GetRow(e.RowHandle));
        }

        #endregion Grid Custom

        #region Update Invoice

        /// <summary>
        ///     Gets the first selected invoice.
        /// </summary>
        /// <param name="invoices">The invoices.</param>
        /// <param name="items">The selected ids.</param>
        /// <returns></returns>
        private static InvoiceInsuranceDTO GetFirstSelectedInvoice(IEnumerable<InvoiceInsuranceDTO> invoices, List<int> items) {
            // items must hold at least one id, because First throws on an empty list. A null
            // invoices sequence returns null instead.
            return invoices?.FirstOrDefault(x => x.Id == items.First());
        }

        /// <summary>
        ///     Gets the invoices with the given ids.
        /// </summary>
        /// <param name="invoices">The invoices.</param>
        /// <param name="ids">The ids.</param>
        /// <returns></returns>
        private static List<InvoiceInsuranceDTO> GetInvoicesByIds(IEnumerable<InvoiceInsuranceDTO> invoices, int[] ids) {
            return invoices.Where(x => ids.Contains(x.Id)).ToList();
        }

        /// <summary>
        ///     Finds the invoice with the given identifier when it is among the ids.
        /// </summary>
        /// <param name="invoices">The invoices.</param>
        /// <param name="ids">The ids.</param>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        private static InvoiceInsuranceDTO FindInvoice(IEnumerable<InvoiceInsuranceDTO> invoices, IEnumerable<int> ids, int id) {
            // This returns null when id is not among ids, even if an invoice with that id exists.
            return ids.Any(x => x == id) ? invoices.FirstOrDefault(x => x.Id == id) : null;
        }

        /// <summary>
        ///     Gets the invoices with the given missing type.
        /// </summary>
        /// <param name="invoices">The invoices.</param>
        /// <param name="missingType">The missing type.</param>
        /// <returns></returns>
        private static List<InvoiceInsuranceDTO> GetInvoicesByMissingType(IEnumerable<InvoiceInsuranceDTO> invoices, MissingTypes missingType) {
            return invoices.Where(x => x.MissingType == missingType).ToList();
        }

        /// <summary>
        ///     Gets the modifiers with the given codes.
        /// </summary>
        /// <param name="modifiers">The modifiers.</param>
        /// <param name="codes">The codes.</param>
        /// <returns></returns>
        private static ModifierDTO[] GetModifiersByCodes(IEnumerable<ModifierDTO> modifiers, string[] codes) {
            // Code matching is exact and case-sensitive, because it uses the default string
            // equality.
            return modifiers.Where(x => codes.Contains(x.Code)).ToArray();
        }

        /// <summary>
        ///     Attaches the charges of the updated invoices to their invoice.
        /// </summary>
        /// <param name="updatedItems">The updated invoices.</param>
        /// <param name="invoices">The invoices.</param>
        private static void AttachCharges(List<InvoiceInsuranceDTO> updatedItems, IEnumerable<InvoiceInsuranceDTO> invoices) {
            // Each returned invoice gets its charges' Parent set back to itself. Input invoices
            // with no match in updatedItems, and matches without charges, are skipped.
            foreach (var modified in invoices) {
                var returnedItem = updatedItems.Find(ins => ins.Id == modified.Id);
                returnedItem?.Charges?.ToList().ForEach(cd => cd.Parent = returnedItem);
            }
        }

        #endregion Update Invoice

        #region Physician

        /// <summary>
        /// Loads the physician all order.
        /// </summary>
        /// <param name="orderIds">The order ids.</param>
        private async Task LoadPhysicianAllOrder(int[] orderIds) {
            using (var service =
                GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>()) {
                await Task.Run(() => service.UpdatePhysicianToAllOrderTest(orderIds));
            }
        }

        #endregion Physician

    }
}
