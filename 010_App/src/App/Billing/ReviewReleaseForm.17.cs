using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class ReviewReleaseForm : ScannerForm
    {
        /// <summary>
        /// Builds the microbiology grid columns in display order: Id, TestCode, TestName, Organism,
        /// Quantity, Flag, HaveSensitivity, CollectionSiteFormatted, Reviewed, Released, Status,
        /// OrderCode.
        /// </summary>
        private void BuildResultFilters(GridColumnBuilder5<OrderMicrobiologyResultDTO> builder)
        {
            GridColumnBuilder5<OrderMicrobiologyResultDTO> c = builder;
            // Each column's second argument is a per-column callback, and the names do not match
            // the bound field. For example, TestCode uses GetMicroTestNameColumn and Flag uses
            // HideMicroUnitColumn, so check the callback itself before reordering or renaming. The
            // three bool columns differ from the rest in two ways: they pass Priority2.Urgent, and
            // they use a yes/no text converter.
            c.AddTextColumn<int>(x => x.Id, SortMicrobiologyByOrderId, null, null, null, null, false, Priority2.None, null, false)
             .AddTextColumn<string>(x => x.TestCode, GetMicroTestNameColumn, null, null, null, null, false, Priority2.None, null, false)
             .AddTextColumn<string>(x => x.TestName, SetMicroTestNameColumnWidth, null, null, null, null, false, Priority2.None, null, false)
             .AddTextColumn<string>(x => x.Organism, null, null, null, null, null, false, Priority2.None, null, false)
             .AddTextColumn<string>(x => x.Quantity, GetMicroResultValueColumn, null, null, null, null, false, Priority2.None, null, false)
             .AddTextColumn<string>(x => x.Flag, HideMicroUnitColumn, null, null, null, null, false, Priority2.None, null, false)
             .AddTextColumn<bool>(x => x.HaveSensitivity, ConfigureMicroReviewedColumn, null, GetYesNoText, null, null, false, Priority2.Urgent, null, false)
             .AddTextColumn<string>(x => x.CollectionSiteFormatted, GetMicroReferenceRangeColumn, null, null, null, null, false, Priority2.None, null, false)
             .AddTextColumn<bool>(x => x.Reviewed, SetMicroReviewedColumnReadOnly, null, Converters.BoolToYesNo, null, null, false, Priority2.Urgent, null, false)
             .AddTextColumn<bool>(x => x.Released, SetMicroReleasedColumnReadOnly, null, Converters.BoolToYesNo, null, null, false, Priority2.Urgent, null, false)
             .AddTextColumn<TestStatus>(x => x.Status, ConfigureMicroStatusColumn, null, GetTestStatusText, null, null, false, Priority2.None, null, false)
             .AddTextColumn<string>(x => x.OrderCode, HideMicroLabelColumn, null, null, null, null, false, Priority2.None, null, false);
        }
    }
}
