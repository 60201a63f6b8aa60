/*
 * Fills the result tabs of a scanning form from a set of orders, then reads row ids and order ids
 * back out of the same grids. DisplayOrderResults splits the orders' results into categories,
 * shows only the tabs that have rows, and picks a starting tab from the testType flags.
 * CreateReportTransmissions builds report transmissions inside one unit of work, inserts and
 * commits them, and only then passes each one to ProcessReportTransmission. The outcome is meant
 * to reach the user through UpdateReportSentStatus, which runs the message on the UI thread.
 */
#pragma warning disable 1591

namespace App.Billing {
    using DevExpress.XtraTab;
    using LIS.Properties;
    using MIVITIX.Core.Domain.Data;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
    using MIVITIX.Core.Domain.Data.Entities.Transmissions;
    using MIVITIX.Core.Domain.Data.EntityFramework.Services;
    using MIVITIX.Core.Domain.Data.Extensions;
    using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Environment;
    using MIVITIX.LIS.Logging.NLog;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    internal partial class OrderResultGridConfigurator : ScannerForm {

        private void DisplayOrderResults(IEnumerable<OrderDTO> orders) {
            var orderList = orders;

            // Each order's results are flattened and filtered to standard test types, and every
            // category list below except microbiology is filtered from this sequence. A result
            // dropped here therefore appears in none of those grids. Microbiology rows are taken
            // straight from the orders instead.
            var results = orderList.SelectMany(DelegateCache.Instance.GetOrderResults).Where(DelegateCache.Instance.IsStandardTestType);

            var singleResults = results.Where(DelegateCache.Instance.IsSingleOrSplitTest).ToList();

            var commentResults = results.Where(DelegateCache.Instance.IsCommentResult).ToList();

            var microbiologyItems = orders.SelectMany(DelegateCache.Instance.GetMicrobiologyResults).ToList();

            var specialResults = results.Where(DelegateCache.Instance.IsSpecialTestType).ToList();

            var entryResults = results.Where(DelegateCache.Instance.RequiresResultEntry).ToList();

            var qualitativeResults = results.Where(DelegateCache.Instance.IsQualitativeTest).ToList();

            // These flags control both tab visibility and rebinding. A category with no rows hides
            // its tab and leaves that grid's previous rows in place.
            var hasSingle = singleResults.Any();
            var hasMicrobiology = microbiologyItems.Any();
            var hasComment = commentResults.Any();
            var hasSpecial = specialResults.Any();
            var hasEntry = entryResults.Any();
            var hasQualitative = qualitativeResults.Any();

            this.standardTab.PageVisible = hasSingle;
            this.microbiologyTab.PageVisible = hasSpecial;
            this.toxicologyTab.PageVisible = hasMicrobiology;
            this.alphaMicrobiologyTab.PageVisible = hasComment;
            this.pathologyTab.PageVisible = hasEntry;
            this.immunologyTab.PageVisible = hasQualitative;

            // After binding, select-all is switched off and any selection is cleared, so the user
            // starts with no rows chosen.
            if (hasSingle) {
                this.chemistryResults.BindRows(singleResults);
                this.standardGrid.EnableSelectAll(false);
                this.standardGrid.UnSelectAllRow();
            }


            if (hasMicrobiology) {
                this.microbiologyResults.BindRows(microbiologyItems);
                this.toxicologyGrid.EnableSelectAll(false);
                this.toxicologyGrid.UnSelectAllRow();
            }

            if (hasComment) {
                this.alphaResultsLoader.BindRows(commentResults);
                this.alphaMicrobiologyGrid.EnableSelectAll(false);
                this.alphaMicrobiologyGrid.UnSelectAllRow();
            }


            if (hasSpecial) {
                this.fourthResultGrid.BindRows(specialResults);
                this.microbiologyGrid.EnableSelectAll(false);
                this.microbiologyGrid.UnSelectAllRow();
            }

            if (hasEntry) {
                this.haematologyResults.BindRows(entryResults);
                this.pathologyGrid.EnableSelectAll(false);
                this.pathologyGrid.UnSelectAllRow();
            }

            if (hasQualitative) {
                this.immunologyResults.BindRows(qualitativeResults);
                this.pathologyGrid2.EnableSelectAll(false);
                this.pathologyGrid2.UnSelectAllRow();
            }

            // The checks run in a fixed order and the first matching flag wins. If both
            // BiologyTest and MicrobiologyTest are set, standardTab is selected. If no flag
            // matches, the current tab selection stays as it was.
            if (this.testType.HasFlag(TestType.BiologyTest)) {
                this.SelectTabPage(this.standardTab);
                return;
            }
            if (this.testType.HasFlag(TestType.MicrobiologyTest)) {
                this.SelectTabPage(this.toxicologyTab);

                return;
            }
            if (this.testType.HasFlag(TestType.SerologyTest)) {
                this.SelectTabPage(this.pathologyTab);

                return;
            }

            if (this.testType.HasFlag(TestType.DynamicTest)) {
                this.SelectTabPage(this.microbiologyTab);
            }
        }

        private void SelectTabPage(XtraTabPage tabPage) {
            // A null page is ignored rather than assigned.
            if (tabPage == null) {
                return;
            }

            this.resultTabs.SelectedTabPage = tabPage;
        }

        private void QueueSelectionReset() {
            this.InvokeOnUiThread3(this.RefreshResultGridSelections);
        }

        /// <summary>
        /// The tabs are reset before the grid-selection refresh is passed to InvokeOnUiThread3.
        /// </summary>
        private void ResetForm() {
            this.destinationPicker.Clear();
            this.gridEditEntity.UnSelectAllRow();
            this.ResetTabs();
            this.QueueSelectionReset();
            this.showHistoryCheck.Checked = false;
        }

        private void ShowReportSentMessage(bool succeeded) {
            // Nothing is shown once the form is disposing or disposed, because the dialog is given
            // this form as its owner. A success message uses ReviewStage.Draft and a failure uses
            // ReviewStage.Submitted.
            if (this.Disposing || this.IsDisposed) {
                return;
            }

            if (succeeded) {
                _ = MessageDialogs.ShowMessage(() => Resources.SuccessfulReportSent, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                return;
            }
            _ = MessageDialogs.ShowMessage(() => Resources.ReportSendingError, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
        }

        private IEnumerable<int> GetSelectedIds() {
            // Ids are concatenated from five grids in a fixed order with no de-duplication, so an
            // id present in two grids appears twice.
            return this.chemistryResults.GetRowIds()
                .Concat(this.fourthResultGrid.GetRowIds())
                .Concat(this.haematologyResults.GetRowIds())
                .Concat(this.microbiologyResults.GetRowIds())
                .Concat(this.alphaResultsLoader.GetRowIds());
        }

        private IEnumerable<int> GetAllOrderIds() {
            // Each grid's row type needs its own accessor to reach the order id. The sequence
            // repeats an order id once for every visible row that belongs to that order.
            return this.chemistryResults.GetVisibleRows()
                .Select(DelegateCache.Instance.GetOrderIdOfResult)
                .Concat(this.fourthResultGrid.GetVisibleRows().Select(DelegateCache.Instance.GetResultOrderId))
                .Concat(this.haematologyResults.GetVisibleRows().Select(DelegateCache.Instance.GetOrderRefId))
                .Concat(this.microbiologyResults.GetVisibleRows().Select(DelegateCache.Instance.GetMicrobiologyOrderId))
                .Concat(this.alphaResultsLoader.GetVisibleRows().Select(DelegateCache.Instance.GetResultOwnerId));
        }

        private void UpdateReportSentStatus(bool succeeded) {
            // The message is wrapped in InvokeOnUiThread3 so that callers on other threads can
            // report the result.
            this.InvokeOnUiThread3(() => {
                this.ShowReportSentMessage(succeeded);
            });
        }

        private bool CreateReportTransmissions(TransmissionFilter filter) {
            // The method returns false only when an exception is caught. It returns true both when
            // nothing was built and after a commit.
            try {
                using (var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create()) {
                    var items = CreateTransmissionItems(unitOfWork, filter);
                    var orderTestItems = CreateOrderTestTransmissionItems(unitOfWork, filter);
                    // Finding no items of either kind is treated as success with nothing to send,
                    // and no destinations or clients are loaded.
                    if (items == null && orderTestItems == null) {
                        return true;
                    }

                    // Clients are collected from the orders named in the filter, with repeats
                    // removed by Distinct so each client is listed once.
                    List<Client> clients = unitOfWork.GetRepository<Order>().GetById(filter.Orders, false, 1000)
                        .Select(c => c.PatientClient)
                        .Distinct()
                        .ToList();

                    // Only destination ids greater than zero are looked up. Destinations with
                    // other ids still reach BuildReportTransmission below, but they have no entry
                    // in this dictionary.
                    Dictionary<int, Destination> transmissionRecipients = unitOfWork.GetRepository<Destination>().GetById(filter.Destinations.Select(c => c.Id).Where(c => c > 0), false, 1000).ToDictionary(c => c.Id);

                    // The server's UTC time is read once, so every transmission built below shares
                    // the same creation date.
                    var creationDate = unitOfWork.GetUTCServerTime();


                    // One ReportTransmission is created per destination for each item set that was
                    // built, and each starts with the shared creation date and clients.
                    var destinations = new List<ReportTransmission>();
                    foreach (var transmissionItems in new[] { items, orderTestItems }.Where(x => x != null)) {
                        var state = new TransmissionBuildState() { Destinations = transmissionRecipients, Items = transmissionItems, CreationDate = creationDate, Clients = clients };
                        // Every filter destination is mapped once per item set. For example, two
                        // item sets and three destinations yield six transmissions.
                        destinations.AddRange(filter.Destinations.Select(state.BuildReportTransmission));
                    }


                    foreach (var destination in destinations) {
                        unitOfWork.Insert(destination);
                    }

                    // All inserts are saved by this single commit. If Commit throws, the catch
                    // block returns false and no transmission is processed.
                    var commitResult = unitOfWork.Commit(true);

                    // Processing happens only after the commit call has returned.
                    destinations.ForEach(this.ProcessReportTransmission);

                    return true;
                }
            }
            catch (Exception exception) {
                // The exception is logged without extra context, and the caller receives false.
                LISLogger.WriteErrorLog(exception, null);
                return false;
            }
        }
    }
}
