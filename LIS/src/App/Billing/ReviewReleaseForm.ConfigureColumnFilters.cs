/*
 * Builds the column set of the review-and-release grid from OrderResultDTO properties by chaining
 * fourteen AddTextColumn calls on one GridColumnBuilder5. Each call names a property through a
 * lambda. Most calls also pass a shared delegate from DelegateCache.Instance, and some pass one of
 * the form's own methods or a Converters member.
 */
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;

namespace App.Billing
{
    internal partial class ReviewReleaseForm
    {
        #region Private Methods
        /// <summary>
        /// The builder comes from the caller and is changed in place, so nothing is returned.
        /// </summary>
        private void ConfigureColumnFilters(GridColumnBuilder5<OrderResultDTO> builder)
        {
            // Flag and Unit pass null where the other columns pass a DelegateCache delegate.
            // RXVerification, Comments, Reviewed, Released and Status also pass a method in fourth
            // position; Reviewed and Released share Converters.BoolToYesNo. Only Comments,
            // Reviewed and Released pass Priority2.Urgent; the other eleven pass Priority2.None.
            builder
                .AddTextColumn(x => x.Id, DelegateCache.Instance.SortKeyColumnDescending, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.TestCode, DelegateCache.Instance.ResolveStatusTextColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.TestName, DelegateCache.Instance.SetNoteColumnWidth, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.ResultFormatted, DelegateCache.Instance.TouchCodeColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.CuttFormatted, DelegateCache.Instance.ResolveCommentColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Flag, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Unit, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.RXVerification, DelegateCache.Instance.ConfigureSummaryColumn, null, GetToxicologyStatus, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Comments, DelegateCache.Instance.ResolveLinkColumn, null, GetResultCommentText, null, null, false, Priority2.Urgent, null, false)
                .AddTextColumn(x => x.Reviewed, DelegateCache.Instance.HideActiveFlagColumn, null, Converters.BoolToYesNo, null, null, false, Priority2.Urgent, null, false)
                .AddTextColumn(x => x.Released, DelegateCache.Instance.HideReviewFlagColumn, null, Converters.BoolToYesNo, null, null, false, Priority2.Urgent, null, false)
                .AddTextColumn(x => x.Status, DelegateCache.Instance.AlignStatusIconColumn, null, GetTestStatusText, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.OrderCode, DelegateCache.Instance.HideSubjectColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Sort, DelegateCache.Instance.HideIdColumn, null, null, null, null, false, Priority2.None, null, false);
        }
        #endregion Private Methods
    }
}
