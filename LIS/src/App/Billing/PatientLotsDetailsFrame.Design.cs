/*
 * Defines, in one part of the ReportTransmitter form class, the column layout for a grid of
 * OrderResultDTO rows. A single chained call adds fourteen text columns, each bound to one DTO
 * property. Most columns take a shared delegate from the DelegateCache.Instance singleton. Three
 * also take a method of this class as a further argument.
 */
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class ReportTransmitter : ScannerForm
    {
        /// <summary>
        /// Fills the given builder in place and returns nothing, so the caller must supply the
        /// builder that will hold these columns.
        /// </summary>
        private void BuildColumns(GridColumnBuilder5<OrderResultDTO> columns)
        {
            // Each AddTextColumn call returns the builder used by the next call, so columns are
            // added in the order written here. Flag and Unit pass null where the others pass a
            // cached delegate. Comments is the only column given Priority2.Urgent; all the rest
            // use Priority2.None. ReleasedDate binds the nullable DateTime, while
            // ReleasedDateFormatted binds its string form as a separate column.
            columns
                .AddTextColumn<int>(col => col.Id, DelegateCache.Instance.SortResultCountColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(col => col.TestCode, DelegateCache.Instance.BindResultTitleColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(col => col.TestName, DelegateCache.Instance.LimitResultTitleLength, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(col => col.ResultFormatted, DelegateCache.Instance.BindResultRemarksColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(col => col.CuttFormatted, DelegateCache.Instance.BindResultSourceColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(col => col.Flag, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(col => col.Unit, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(col => col.RXVerification, DelegateCache.Instance.ConfigureResultFlagsColumn, null, ResolveToxicologyValue, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(col => col.Comments, DelegateCache.Instance.ConfigureResultIdentityColumn, null, GetResultCommentText, null, null, false, Priority2.Urgent, null, false)
                .AddTextColumn<TestStatus>(col => col.Status, DelegateCache.Instance.AlignResultStatusColumn, null, GetTestStatusText, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(col => col.OrderCode, DelegateCache.Instance.ConfigureResultCodeColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<System.DateTime?>(col => col.ReleasedDate, DelegateCache.Instance.ConfigureResultDateFilter, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(col => col.ReleasedDateFormatted, DelegateCache.Instance.BindResultCommentColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<int>(col => col.Sort, DelegateCache.Instance.ConfigureResultQuantityColumn, null, null, null, null, false, Priority2.None, null, false);
        }
    }
}
