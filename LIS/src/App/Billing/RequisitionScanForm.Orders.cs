using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class RequisitionScanForm : ScannerForm, ISelectionTracker
    {
        /// <summary>
        /// Releases the selected requisitions, asking for confirmation on flagged ones
        /// </summary>
        private async void ReleaseSelectedRequisitions()
        {
            // Filled only on the multi-item path; the single flagged item is handled entirely
            // inside the dialog branch.
            List<int> approvedIds = null;

            this.closeButton.Enabled = false;
            // Closing is locked while the awaits below run; every return path must reset this
            // flag, or the form can no longer be closed.
            this.closeLocked = true;

            var items = this.feeGrid.GetSelectedRowObjects<RequisitionSummary>().ToList();
            if (items.Count == 0)
            {
                // The close button stays disabled on this early return; only the lock flag is
                // released.
                this.closeLocked = false;
                return;
            }

            var reviewItems = items.Where(item => DelegateCache.Instance.RequiresAoeReview(item)).ToList();

            // The confirmation dialog appears only when exactly one requisition is selected and it
            // is flagged; with several selected, flagged ones are never released here.
            if (items.Count == 1 && reviewItems.Count == 1)
            {
                var currentItem = reviewItems.First();

                var dialog = new MessageDialog2(
                    ResourceStrings.GetString2(296584),
                    currentItem.OrderEntryAlertText,
                    MessageBoxButtons.YesNoCancel,
                    SystemIcons.Warning,
                    ResourceStrings.GetString2(402928),
                    ResourceStrings.GetString2(161678),
                    ResourceStrings.GetString2(106295),
                    null,
                    null,
                    SwitchState.Off);

                dialog.StartPosition = FormStartPosition.CenterParent;

                switch (dialog.ShowOwnedDialog(this))
                {
                    case DialogResult.Yes:
                        var selectedIds = await this.CreateOrdersAsync(new RequisitionSummary[] { currentItem });

                        List<RequisitionSummary> itemsToProcess;
                        // An empty id list means the item was not approved, so nothing is
                        // processed and nothing is removed.
                        if (!selectedIds.Any())
                        {
                            itemsToProcess = new List<RequisitionSummary>();
                        }
                        else
                        {
                            itemsToProcess = new List<RequisitionSummary>();
                            itemsToProcess.Add(currentItem);
                        }

                        await this.ProcessConvertedOrdersAsync(itemsToProcess);
                        this.RemoveRequisitionIds(selectedIds);
                        await this.ProcessIdsAsync(selectedIds);
                        break;

                    case DialogResult.No:
                        // Answering No removes the requisition from the list without releasing it;
                        // Cancel leaves it untouched.
                        await this.RemoveRequisitionsAsync(new[] { items.First().Id });
                        break;
                }

                this.closeLocked = false;
                return;
            }

            // Except relies on the same instances coming from both lists, which holds because
            // reviewItems was built from items.
            var otherItems = items.Except(reviewItems).ToList();

            approvedIds = await this.CreateOrdersAsync(otherItems);

            // Only items whose ids came back approved are processed, e.g. five selected, two
            // flagged and one refused leaves two released.
            await this.ProcessConvertedOrdersAsync(otherItems.Where(item => approvedIds.Contains(item.Id)).ToList());
            this.RemoveRequisitionIds(approvedIds);
            await this.ProcessIdsAsync(approvedIds);

            // Flagged items in a multi-selection stay in the list, and the user is told once that
            // they need review.
            if (reviewItems.Any())
            {
                this.ShowAlertMessage();
            }

            this.closeLocked = false;
        }

        /// <summary>
        /// Lets the user pick several orders and loads the fees for them
        /// </summary>
        private async void ImportMultipleOrders()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(402943), false, false, ParentFormState.Locked);

            List<int> selectedIds;
            using (var sorter = new ClientGlassSorter(Resources.RequisitionMultipleOrders, RequisitionStatus.Confirmed, RequisitionStatus.Confirmed))
            {
                // The splash is closed before the dialog is shown so it does not cover the picker.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(sorter, this);
                selectedIds = sorter.SelectedRequisitionIds.ToList();
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            IEnumerable<int> requisitionIds = await this.FilterIdsAsync(selectedIds);
            // If every picked order is locked or none was picked, no fees are loaded.
            if (!requisitionIds.Any())
            {
                SplashHelper.CloseSplash(true);
                return;
            }

            SplashHelper.CloseSplash(true);
            await this.LoadFeesAsync(requisitionIds.ToList(), false);
        }

        /// <summary>
        /// Leaves out the requisitions that are being edited by other users
        /// </summary>
        private async Task<List<int>> FilterIdsAsync(IEnumerable<int> requisitionIds)
        {
            List<int> remainingIds;

            if (!requisitionIds.Any())
            {
                return new List<int>();
            }

            var lockedCaptions = await this.GetLockedRequisitionNamesAsync(requisitionIds);

            remainingIds = requisitionIds.ToList();
            if (lockedCaptions.Any())
            {
                // Keys of the captions map are the locked requisition ids; a message is shown once
                // for all of them.
                var lockedIds = lockedCaptions.Keys.Distinct();
                remainingIds = requisitionIds.Except(lockedIds).ToList();
                this.ShowConcurrenceAlert(lockedCaptions);
            }

            await Task.Run(() => this.LockRequisitions(remainingIds));

            return remainingIds;
        }
    }
}
