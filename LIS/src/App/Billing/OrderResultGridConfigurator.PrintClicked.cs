using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Transmissions.Destinations;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.LIS.Messaging.Enums;

namespace App.Billing
{
    internal partial class OrderResultGridConfigurator
    {
        /// <summary>
        /// Send button: sends the selected orders, or the orders of the selected results, to the
        /// picked destinations (as ReportTransmitter's manual send). Selected results must be
        /// released; with no results selected, orders that are all pending or unreleased are only
        /// warned about. The transmissions are created and queued on a worker thread and the
        /// outcome is shown when it ends.
        /// </summary>
        private async void OnPrintClicked(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            var orderIds = orderGrid.GetRowIds().ToList();
            if (!orderIds.Any())
            {
                SplashHelper.CloseSplash(true);
                MessageDialogs.ShowMessage(() => Resources.OrderSelectionRequired, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                return;
            }

            var resultIds = GetSelectedIds().ToList();
            if (resultIds.Any())
            {
                var releasedCheck = new BackgroundValidationClosure { Form = this, OrderIds = resultIds };
                if (!await Task.Run(releasedCheck.HasTestReleased))
                {
                    SplashHelper.CloseSplash(true);
                    MessageDialogs.ShowMessage(() => Resources.InquiryRequiredReleasedTest, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                    return;
                }

                // When results are chosen, the orders sent are the orders of those results.
                orderIds = GetAllOrderIds().Distinct().ToList();
            }
            else
            {
                var pendingCheck = new PendingOrdersQueryState { Form = this, OrderIds = orderIds, IncludePending = true, IncludeUnreleased = true, IncludeAmended = true, IncludeRejected = true };
                if (await Task.Run(pendingCheck.QueryPendingOrUnreleased))
                {
                    MessageDialogs.ShowMessage(() => Resources.TransmissionInquiryAllPendingOrUnreleased, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                }
            }

            var destinations = destinationPicker.GetDestinations().Select(ToDestination).ToList();
            if (!destinations.Any())
            {
                SplashHelper.CloseSplash(true);
                MessageDialogs.ShowMessage(() => Resources.AtLeastOneDestinationIsRequired, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                return;
            }

            // Every category flag is set, so the category is never used to narrow the manual
            // transmission.
            var filter = new TransmissionFilter
            {
                Priority = MessagePriority.Manual,
                Destinations = destinations,
                Orders = orderIds,
                Results = resultIds,
                IncludeStandard = true,
                IncludeMicrobiology = true,
                IncludeToxicology = true,
                IncludePathology = true,
                IncludePathologyTest = true,
                Attention = resultComment.Text?.Trim(),
                AttentionComment = commentPanel.CommentsText
            };

            var release = new ReleaseCheckState { Form = this, Rules = filter };
            await Task.Run(release.EvaluateRelease).ContinueWith(release.ApplyReleaseResult);

            QueueSelectionReset();
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// A picked destination as the entity the transmission rows use: stored destinations are
        /// looked up again by id when the transmissions are built; the type and e-mail or fax
        /// number serve a destination typed in by hand (id 0).
        /// </summary>
        private static Destination ToDestination(DestinationDTO destination)
        {
            return new Destination
            {
                Id = destination.Id,
                Code = destination.Code,
                DestinationName = destination.DestinationName,
                Type = destination.DestinationType,
                Email = destination.Email,
                Fax = destination.Fax
            };
        }
    }
}
