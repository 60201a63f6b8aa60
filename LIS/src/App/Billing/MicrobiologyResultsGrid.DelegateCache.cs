using System;
using DevExpress.Utils;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class MicrobiologyResultsGrid : ResultEntryForm3
    {
        /// <summary>
        /// Column setups of this screen's order grid. The grid has the same columns as the other
        /// result entry screens of ResultEntryForm3 (see ToxicologyResultsForm's DelegateCache2),
        /// so each column gets the same caption, width and format as there.
        /// </summary>
        private sealed partial class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>
            /// The Id column is hidden, kept out of customization and sorts the rows, newest first.
            /// </summary>
            internal void ConfigureDescendingIdColumn(GridColumnBuilder2<MicrobiologyResultEntity, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization().WithSortOrder(DevExpress.Data.ColumnSortOrder.Descending);
            }

            internal void ConfigureFlagColumn(GridColumnBuilder2<MicrobiologyResultEntity, bool> column)
            {
                column.WithCaption(ResourceStrings.GetString2(396907)).WithWidth(90).WithVisible(false);
            }

            internal void ConfigureTextColumn(GridColumnBuilder2<MicrobiologyResultEntity, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(150837)).WithWidth(90);
            }

            internal void ConfigureNarrowTextColumn(GridColumnBuilder2<MicrobiologyResultEntity, string> column)
            {
                column.WithWidth(80);
            }

            internal void ConfigureNullableDateColumn(GridColumnBuilder2<MicrobiologyResultEntity, DateTime?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(106938)).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ConfigureLabelColumn(GridColumnBuilder2<MicrobiologyResultEntity, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151094));
            }

            internal void ConfigureDateColumn(GridColumnBuilder2<MicrobiologyResultEntity, DateTime> column)
            {
                column.WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ConfigureAutoSizeColumn(GridColumnBuilder2<MicrobiologyResultEntity, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(18281)).WithAllowFilter(false).WithAllowSort(false).WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            internal void ConfigureCodeColumn(GridColumnBuilder2<MicrobiologyResultEntity, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(109878));
            }

            internal void ConfigureStatusColumn(GridColumnBuilder2<MicrobiologyResultEntity, OrderStatus> column)
            {
                column.WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center);
            }

            internal string GetStatusText(OrderStatus status) => MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(status, true);

            /// <summary>
            /// Each loaded details item contributes its own Id, the id of the result it belongs to.
            /// </summary>
            internal int GetLookupId(MicrobiologyTestDetails item) => item.Id;

            internal System.Collections.Generic.IEnumerable<EditableResult> GetResultItems(PatientOrder order) => order.Results;

            /// <summary>
            /// Copies, so the edited lists never share items with the loaded result.
            /// </summary>
            internal object CloneItem(ProcedureAction procedure) => procedure.Clone();

            internal object ClonePreliminaryFinding(LIS.Express.ViewModels.Results.Microbiology.FindingPreliminaryResultDetails finding) => finding.Clone();

            internal object CloneFinalOrganism(LIS.Express.ViewModels.Results.Microbiology.OrganismFinalResultDetails organism) => organism.Clone();

            /// <summary>
            /// The collection date starts hidden, in the resource date format.
            /// </summary>
            internal void ConfigureOptionalDateColumn(GridColumnBuilder2<MicrobiologyResultEntity, DateTime?> column)
            {
                column.WithVisible(false).WithDisplayFormat(ResourceStrings.GetString2(13978));
            }
        }
    }
}
