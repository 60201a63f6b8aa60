/*
 * Button handlers for the billing report form cover four actions: manual transmission of selected
 * orders and results, linking the cases of selected orders, loading one order's results, and
 * syncing the order selection with turnaround-time violation history. The send and history
 * handlers show a splash form around their slow work. All handlers share the form's selection
 * state: OrderSelection, selectedOrderIds and tatViolationHistory.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.LIS.Messaging.Enums;
using LIS.Properties;


namespace App.Billing
{
    // Handles manual sending of orders and results, case linking and the turnaround-time history filter
    internal partial class ReportTransmitter : ScannerForm
    {
        // Sends the selected orders and results to the selected destinations
        private async void btnSendManual_Click(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            // Get the selected items from the lists
            var orderIDs = OrderSelection.GetRowIds().ToList();

            // Without any selected order nothing is built, and the handler stops after the
            // message.
            if (!orderIDs.Any())
            {
                MessageDialogs.ShowMessage(() => Resources.OrderSelectionRequired, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                return;
            }

            var resultIDs = GetSelectedResultIds().ToList();

            // Picked results must pass HasResultsAsync or the send stops; after that, the order
            // list is taken from GetResultIds instead of from the order selection.
            if (resultIDs.Any())
            {
                if (!await HasResultsAsync(resultIDs))
                {
                    MessageDialogs.ShowMessage(() => Resources.InquiryRequiredReleasedTest, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                    return;
                }

                orderIDs = GetResultIds().ToList();
            }
            else if (await CheckResultsAsync(orderIDs, true, true, true, true))
            {
                // This warning comes from CheckResultsAsync with all four flags set, and it does
                // not stop the send.
                MessageDialogs.ShowMessage(() => Resources.TransmissionInquiryAllPendingOrUnreleased, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
            }

            // Each picked destination is mapped by ToDestination, and an empty list ends the
            // handler after a message.
            var destinations = destinationPicker.GetDestinations().Select(ToDestination).ToList();

            if (!destinations.Any())
            {
                MessageDialogs.ShowMessage(() => Resources.AtLeastOneDestinationIsRequired, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                return;
            }

            // Manual priority includes all four report categories; Attention is the trimmed edit
            // text, while AttentionComment is passed as the panel gives it.
            var params_ = new TransmissionFilter
            {
                Priority = MessagePriority.Manual,
                Destinations = destinations,
                Orders = orderIDs,
                Results = resultIDs,
                IncludeStandard = true,
                IncludeMicrobiology = true,
                IncludeToxicology = true,
                IncludePathology = true,
                Attention = commentTextEdit.Text.Trim(),
                AttentionComment = commentPanel.CommentsText
            };

            // The transmissions are built and saved off the UI thread; the outcome is then shown
            // (ShowReportSentMessage), while the selections below are cleared either way.
            var evaluation = new EvaluationContext { Form = this, Row = params_ };
            // ContinueWith runs ApplyEvaluation once Evaluate finishes, whether it completed or
            // faulted, and the await waits for that continuation before selections are cleared.
            await Task.Run(evaluation.Evaluate).ContinueWith(evaluation.ApplyEvaluation);

            ClearSelections();
            SplashHelper.CloseSplash(true);
        }

        // Links the cases of the selected orders
        private async void btnLinkCases_Click(object sender, EventArgs e)
        {
            var orderIDs = OrderSelection.GetRowIds().ToArray();

            // An empty selection returns silently, with no message, and linking is done against
            // ParentForm rather than this form.
            if (orderIDs.Length == 0)
            {
                return;
            }

            await CaseLinkHelpers.LinkOrderCasesAsync(ParentForm, orderIDs);
        }

        // Loads the results of the single selected order
        private async void btnShowResults_Click(object sender, EventArgs e)
        {
            // Single throws unless exactly one order row is selected.
            var orderID = OrderSelection.GetRowIds().Single();

            await ReloadSelectedOrderAsync(orderID);
        }

        // Replaces the selected orders with those found in the turnaround-time violation history
        private async void btnTatHistory_Click(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Unlocked);

            using (var dialog = new FilterDialog(ResourceStrings.GetString2(398036)))
            {
                // The splash covers only creating the dialog and closes before the modal dialog
                // opens; cancelling leaves the selection unchanged and disposes the dialog.
                SplashHelper.CloseSplash(true);

                if (WinFormsHelpers.ShowDialogTracked(dialog, this) != DialogResult.OK)
                {
                    return;
                }

                var filter = dialog.Criteria;

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Unlocked);

                tatViolationHistory = await LoadTatViolations(filter);

                // Example: a selection of {1,2} and violations on orders 2, 3 and 3 give distinct
                // {2,3}, added {3} and removed {1}, so the selection ends as {2,3}.
                var violationOrderIDs = tatViolationHistory.Select(v => v.OrderId).Distinct().ToList();
                var addedIDs = violationOrderIDs.Except(selectedOrderIds).ToList();
                var removedIDs = selectedOrderIds.Except(violationOrderIDs).ToList();

                selectedOrderIds.RemoveWhere(id => removedIDs.Contains(id));

                SplashHelper.CloseSplash(true);

                // With no violation orders, every previously selected id was removed above, and
                // the handler returns before adding or refreshing.
                if (!violationOrderIDs.Any())
                {
                    return;
                }

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Unlocked);

                foreach (var id in addedIDs)
                {
                    selectedOrderIds.Add(id);
                }

                // The grid is redrawn once, after all additions.
                RefreshGridView();
                SplashHelper.CloseSplash(true);
            }
        }
    }
}
