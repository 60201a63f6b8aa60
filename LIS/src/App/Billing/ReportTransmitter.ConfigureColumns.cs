/*
 * Sets up the columns of a grid of order results by chaining text-column definitions onto a
 * builder the caller supplies. Each column binds one OrderResultDTO property through a lambda and,
 * in most cases, a delegate taken from DelegateCache.Instance. The Comments and Status columns
 * also pass a method of this class, GetResultCommentText or GetTestStatusText, as the fourth
 * argument.
 */
using System;
using DevExpress.XtraGrid;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class ReportTransmitter
    {
        #region Private Methods

        /// <summary>
        /// The method returns nothing, so its only effect is through the calls made on the builder,
        /// and columns are added in the order written.
        /// </summary>
        private void ConfigureColumns(GridColumnBuilder5<OrderResultDTO> builder)
        {
            var columns = builder;

            // The Id column is added first, and the builder this call returns is kept so that the
            // remaining columns can be chained onto it.
            var withIdColumn = columns
                .AddTextColumn(result => result.Id, DelegateCache.Instance.SortCountColumnDescending, null, null, null, null, false, Priority2.None, null, false);

            // The chain adds thirteen more columns, fourteen in all. Flag and Unit pass null where
            // the others pass a cached delegate. Comments is the only column given
            // Priority2.Urgent.
            withIdColumn
                .AddTextColumn(result => result.TestCode, DelegateCache.Instance.ReadPatientColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(result => result.TestName, DelegateCache.Instance.SetNameColumnWidth, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(result => result.ResultFormatted, DelegateCache.Instance.ReadUnitColumnOnly, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(result => result.ReportAs, DelegateCache.Instance.DisableResultColumnSorting, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(result => result.Flag, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(result => result.Unit, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(result => result.RefRange, DelegateCache.Instance.TouchReleaseDateColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(result => result.Comments, DelegateCache.Instance.ReadAnalyteColumnOnly, null, GetResultCommentText, null, null, false, Priority2.Urgent, null, false)
                .AddTextColumn(result => result.Status, DelegateCache.Instance.AlignStatusColumnCentered, null, GetTestStatusText, null, null, false, Priority2.None, null, false)
                .AddTextColumn(result => result.OrderCode, DelegateCache.Instance.DisableSortingOnNameColumnAlt, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(result => result.ReleasedDate, DelegateCache.Instance.SetReleaseDateFormatOnly, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(result => result.ReleasedDateFormatted, DelegateCache.Instance.ReadRemarksColumnOnly, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(result => result.Sort, DelegateCache.Instance.DisableSortingOnCountColumnOnly, null, null, null, null, false, Priority2.None, null, false);
        }
        #endregion Private Methods
    }
}
