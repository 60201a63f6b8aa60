/*
 * Declares text columns for a grid of OrderResultDTO rows by chaining calls on a column builder
 * that the caller supplies. Each column ties one DTO property to an optional settings delegate
 * from the shared DelegateCache.Instance, and some columns also take a method of this form as a
 * text source.
 */
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;

namespace App.Billing
{
    [Area(typeof(ResourceEntry24))]
    internal partial class OrderResultGrid : ScannerForm
    {
        /// <summary>
        /// Adds twelve text columns, one per AddTextColumn call in the chain, and returns nothing,
        /// so the caller must keep and use the builder it passed in.
        /// </summary>
        private void ConfigureColumns3(GridColumnBuilder5<OrderResultDTO> business_objects_result_list)
        {
            // Only Comments passes Priority2.Urgent; the others pass Priority2.None. Flag and Unit
            // have no cached delegate. RXVerification, Comments and Status also pass
            // GetToxicologyText, GetResultCommentUrl and GetDescription in the fourth argument.
            business_objects_result_list
                .AddTextColumn(x => x.Id, DelegateCache.Instance.SortResultIdColumnDescendingAgain, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.TestCode, DelegateCache.Instance.SetResultColumnCaptionText, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.TestName, DelegateCache.Instance.SetResultColumnWidth, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.ResultFormatted, DelegateCache.Instance.ConfigureResultColumnTag, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.CuttFormatted, DelegateCache.Instance.ConfigureResultColumnHeader, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Flag, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Unit, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.RXVerification, DelegateCache.Instance.ConfigureResultColumnAppearance, null, GetToxicologyText, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Comments, DelegateCache.Instance.GetResultColumnEditSettings, null, GetResultCommentUrl, null, null, false, Priority2.Urgent, null, false)
                .AddTextColumn(x => x.Status, DelegateCache.Instance.AlignResultTestStatusColumnAgain, null, GetDescription, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.OrderCode, DelegateCache.Instance.SetResultColumnReadOnly, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Sort, DelegateCache.Instance.HideResultIdColumn, null, null, null, null, false, Priority2.None, null, false);
        }
    }
}
