using DevExpress.Data;
using DevExpress.Utils;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class MicrobiologyResultsGrid
    {
        // Column setup of the result grid (BuildBarItems), as in the other result entry screens
        // (ToxicologyResultsForm, AdditionalFeesForm): the ids are hidden, the test columns are
        // read-only, and the hidden Sort column gives the default order.
        private void ConfigureIdColumn(GridColumnBuilder2<MicrobiologyResultModel, int> column)
        {
            column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).WithSortOrder(ColumnSortOrder.Descending).HideFromCustomization();
        }

        private void ConfigureCommentColumn(GridColumnBuilder2<MicrobiologyResultModel, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(172419)).WithAllowFocus(false);
        }

        private void ConfigureWideTextColumn(GridColumnBuilder2<MicrobiologyResultModel, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(6776)).WithWidth(200).WithAllowFocus(false);
        }

        private void ConfigureDescriptionColumn(GridColumnBuilder2<MicrobiologyResultModel, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(145293)).WithAllowFocus(false);
        }

        private void ConfigureTestStatusColumn(GridColumnBuilder2<MicrobiologyResultModel, TestStatus> column)
        {
            column.WithCaption(ResourceStrings.GetString2(13842)).WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center).WithAllowFocus(false);
        }

        private void ConfigureCountColumn(GridColumnBuilder2<MicrobiologyResultModel, int> column)
        {
            column.WithCaption(ResourceStrings.GetString2(390535)).WithVisible(false).WithAllowFocus(false);
        }

        private void ConfigureReferenceColumn(GridColumnBuilder2<MicrobiologyResultModel, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(6824)).WithVisible(false).WithAllowFocus(false);
        }

        private void ConfigureSortedIntColumn(GridColumnBuilder2<MicrobiologyResultModel, int> column)
        {
            column.WithCaption(ResourceStrings.GetString2(221224)).WithSortOrder(ColumnSortOrder.Ascending).WithAllowFocus(false).WithVisible(false).HideFromCustomization();
        }

        private sealed partial class DelegateCache
        {
            // No sibling grid shows the collection sites, so the column keeps its field name as
            // caption.
            internal void ConfigureNameColumn(GridColumnBuilder2<MicrobiologyResultEntity, string> column)
            {
                column.WithCaption(nameof(MicrobiologyResultEntity.AllCollectionSites)).WithAllowFocus(false);
            }
        }
    }
}
