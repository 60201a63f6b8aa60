using MIVITIX.Core.DataTransferObjects.Results.Inquiry;

namespace App.Billing
{
    internal partial class ReportTransmitter : ScannerForm
    {
        private void ConfigureColumns2(GridColumnBuilder5<OrderResultDTO> columns)
        {
            columns
                .AddTextColumn(x => x.Id, SortResultRankColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.TestCode, BindResultNoteColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.TestName, SetTestNameWidth, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.ResultFormatted, ReadUnitColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.CuttFormatted, ReadFlagColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.ReportAs, HideResultColumnSorting, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Flag, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Unit, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.RefRange, ReadReleaseDateColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Comments, ReadAnalyteColumn, null, GetResultCommentText, null, null, false, Priority2.Urgent, null, false)
                .AddTextColumn(x => x.Status, AlignStatusColumn, null, GetTestStatusText, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.OrderCode, DisableSortingOnNameColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.ReleasedDate, SetReleaseDateFormat, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.ReleasedDateFormatted, ReadRemarksColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Sort, DisableSortingOnCountColumn, null, null, null, null, false, Priority2.None, null, false);
        }
    }
}
