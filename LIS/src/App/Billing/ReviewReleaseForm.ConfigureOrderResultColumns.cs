/*
 * Fills a grid builder for order results with fourteen text columns, one per OrderResultDTO
 * property, through a single fluent chain. Each AddTextColumn call is made on what the previous
 * call returned, so the whole set is registered in one statement. The form passes its builder in
 * and keeps no state of its own here. Most columns pass a shared delegate from
 * DelegateCache.Instance as their second argument, and a few pass a converter as their fourth.
 */
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;

namespace App.Billing
{
    internal partial class ReviewReleaseForm : ScannerForm
    {
        /// <summary>
        /// Configures the columns of the order results grid
        /// </summary>
        private void ConfigureOrderResultColumns(GridColumnBuilder5<OrderResultDTO> builder)
        {
            // Flag and Unit are the only columns with null as their second argument. Comments,
            // Reviewed, Released and Status pass a converter as the fourth argument: two form
            // methods and Converters.BoolToYesNo for the two flag columns. Only Comments, Reviewed
            // and Released use Priority2.Urgent; the rest use Priority2.None.
            builder.AddTextColumn((row => row.Id), DelegateCache.Instance.SortCreatedColumnDescending, null, null, null, null, false, Priority2.None, null, false)
              .AddTextColumn((row => row.TestCode), DelegateCache.Instance.ResolveSubjectColumn, null, null, null, null, false, Priority2.None, null, false)
              .AddTextColumn((row => row.TestName), DelegateCache.Instance.SetSubjectColumnWidth, null, null, null, null, false, Priority2.None, null, false)
              .AddTextColumn((row => row.ResultFormatted), DelegateCache.Instance.TouchReferenceColumn, null, null, null, null, false, Priority2.None, null, false)
              .AddTextColumn((row => row.ReportAs), DelegateCache.Instance.HideInternalColumn, null, null, null, null, false, Priority2.None, null, false)
              .AddTextColumn((row => row.Flag), null, null, null, null, null, false, Priority2.None, null, false)
              .AddTextColumn((row => row.Unit), null, null, null, null, null, false, Priority2.None, null, false)
              .AddTextColumn((row => row.RefRange), DelegateCache.Instance.ResolveExtraColumn, null, null, null, null, false, Priority2.None, null, false)
              .AddTextColumn((row => row.Comments), DelegateCache.Instance.TouchOwnerColumn, null, GetResultCommentText, null, null, false, Priority2.Urgent, null, false)
              .AddTextColumn((row => row.Reviewed), DelegateCache.Instance.HideLockFlagColumn, null, Converters.BoolToYesNo, null, null, false, Priority2.Urgent, null, false)
              .AddTextColumn((row => row.Released), DelegateCache.Instance.HideHoldFlagColumn, null, Converters.BoolToYesNo, null, null, false, Priority2.Urgent, null, false)
              .AddTextColumn((row => row.Status), DelegateCache.Instance.AlignVerdictColumn, null, GetTestStatusText, null, null, false, Priority2.None, null, false)
              .AddTextColumn((row => row.OrderCode), DelegateCache.Instance.HideCommentColumn, null, null, null, null, false, Priority2.None, null, false)
              .AddTextColumn((row => row.Sort), DelegateCache.Instance.HideIdColumn, null, null, null, null, false, Priority2.None, null, false)
              ;
        }
    }
}
