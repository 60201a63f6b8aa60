using MIVITIX.Core.DataTransferObjects.Results.Inquiry;

namespace App.Billing
{
    internal partial class ReportTransmitter : ScannerForm
    {
        private void ConfigureColumns2(GridColumnBuilder5<OrderResultDTO> columns)
        {
            columns
                .AddTextColumn(x => x.Id, DelegateCache.Instance.SortResultRankColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.TestCode, DelegateCache.Instance.BindResultNoteColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.TestName, DelegateCache.Instance.SetTestNameWidth, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.ResultFormatted, DelegateCache.Instance.ReadUnitColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.CuttFormatted, DelegateCache.Instance.ReadFlagColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.ReportAs, DelegateCache.Instance.HideResultColumnSorting, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Flag, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Unit, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.RefRange, DelegateCache.Instance.ReadReleaseDateColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Comments, DelegateCache.Instance.ReadAnalyteColumn, null, GetResultCommentText, null, null, false, Priority2.Urgent, null, false)
                .AddTextColumn(x => x.Status, DelegateCache.Instance.AlignStatusColumn, null, GetTestStatusText, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.OrderCode, DelegateCache.Instance.DisableSortingOnNameColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.ReleasedDate, DelegateCache.Instance.SetReleaseDateFormat, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.ReleasedDateFormatted, DelegateCache.Instance.ReadRemarksColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Sort, DelegateCache.Instance.DisableSortingOnCountColumn, null, null, null, null, false, Priority2.None, null, false);
        }
    }
}
