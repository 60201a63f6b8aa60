using MIVITIX.Core.DataTransferObjects.Results.Inquiry;

namespace App.Billing
{
    [Area(typeof(ResourceEntry24))]
    internal partial class OrderResultGrid : ScannerForm
    {
        /// <summary>
        /// Builds the result grid's columns from OrderResultDTO properties, in the order they are
        /// chained. Each AddTextColumn call passes its column-specific setup as the second
        /// argument. Flag and Unit pass null there and get no extra setup.
        /// </summary>
        private void ConfigureColumns3(GridColumnBuilder5<OrderResultDTO> business_objects_result_list)
        {
            // The RXVerification, Comments and Status columns also pass a text formatter as the
            // fourth argument. Comments is the only column added with Priority2.Urgent. Every
            // other column uses Priority2.None.
            business_objects_result_list
                .AddTextColumn(x => x.Id, SortResultIdColumnDescendingAgain, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.TestCode, SetResultColumnCaptionText, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.TestName, SetResultColumnWidth, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.ResultFormatted, ConfigureResultColumnTag, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.CuttFormatted, ConfigureResultColumnHeader, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Flag, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Unit, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.RXVerification, ConfigureResultColumnAppearance, null, GetToxicologyText, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Comments, GetResultColumnEditSettings, null, FormatComments, null, null, false, Priority2.Urgent, null, false)
                .AddTextColumn(x => x.Status, AlignResultTestStatusColumnAgain, null, FormatStatus, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.OrderCode, SetResultColumnReadOnly, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Sort, HideResultIdColumn, null, null, null, null, false, Priority2.None, null, false);
        }
    }
}
