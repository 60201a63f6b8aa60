/*
 * Sets up the review-release order grid and reacts to refresh and selection events. BuildColumns
 * binds columns of ReviewReleaseOrderDTO to a grid builder. The refresh handler resets the view.
 * The two selection checks pass a finished task's order ids to ExecuteOnUiThread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;

namespace App.Billing
{
    internal partial class ReviewReleaseForm : ScannerForm
    {
        private void BuildColumns(GridColumnBuilder5<ReviewReleaseOrderDTO> controlGridBuilder)
        {
            GridColumnBuilder5<ReviewReleaseOrderDTO> builder = controlGridBuilder;

            // Each chained call binds one DTO property, so thirteen text columns are added in this
            // order. Most take a shared configuration delegate from DelegateCache.Instance. Only
            // Comments gets a text callback (GetOrderCommentText) and Priority2.Urgent, and only
            // Status passes true as the last argument.
            builder
                .AddTextColumn(_ => _.Id, DelegateCache.Instance.ConfigureDefaultSort, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(o => o.Code, DelegateCache.Instance.ConfigureColumnWidth, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(o => o.Client, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(o => o.Unit, DelegateCache.Instance.ConfigureSmallColumnWidth, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(o => o.LastName, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(o => o.FirstName, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(o => o.BirthDate, DelegateCache.Instance.ConfigureOptionalDateColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(o => o.OrderDate, DelegateCache.Instance.ConfigureDateColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(o => o.Tests, DelegateCache.Instance.ConfigureAutoSizeColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(o => o.Comments, DelegateCache.Instance.ConfigureTextColumn, null, GetOrderCommentText, null, null, false, Priority2.Urgent, null, false)
                .AddTextColumn(o => o.PatientCode, DelegateCache.Instance.ConfigureColumnOptions, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(o => o.Status, DelegateCache.Instance.ConfigureStatusColumn, null, null, null, null, false, Priority2.None, null, true)
                .AddTextColumn(o => o.CollectionDate, DelegateCache.Instance.ConfigureReleaseDateColumn, null, null, null, null, false, Priority2.None, null, false);
        }

        #region Event Handlers

        /// <summary>
        /// Sender and event arguments are ignored, so every refresh request resets the view the
        /// same way.
        /// </summary>
        private void OnRefreshRequested(object sender, EventArgs e)
        {
            this.ResetView();
        }

        /// <summary>
        /// The &amp;&amp; short-circuit reads Result only after IsCompleted is true, so the call
        /// never blocks and returns false while the task is pending. A faulted task still counts as
        /// completed, and reading its Result throws.
        /// </summary>
        private bool IsSelectionComplete(Task<IEnumerable<int>> numberOfOrdersWithReleaseInReviewStatusTask) =>
            numberOfOrdersWithReleaseInReviewStatusTask.IsCompleted && ExecuteOnUiThread(numberOfOrdersWithReleaseInReviewStatusTask.Result.ToList());

        /// <summary>
        /// Same check as IsSelectionComplete: false until the task finishes, then the result of
        /// ExecuteOnUiThread on the materialised id list.
        /// </summary>
        private bool IsSelectionDone(Task<IEnumerable<int>> numberOfOrdersWithReleaseInReviewStatusTask) =>
            numberOfOrdersWithReleaseInReviewStatusTask.IsCompleted && ExecuteOnUiThread(numberOfOrdersWithReleaseInReviewStatusTask.Result.ToList());
        #endregion
    }
}
