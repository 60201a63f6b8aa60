/*
 * Builds sort and column definitions for grids of TestItem and ClientSummary rows. Each query-sort
 * method passes two column-configuring delegates to SortBy and then ThenSortBy, both descending.
 * Those configurators add Code, Name and ActiveDisplay columns, with a further delegate
 * customising ActiveDisplay. Every delegate is read from a field and, while that field is null,
 * created from Instance and stored, so later calls reuse the same delegate object. The Filter
 * methods add only Code and Name columns to a grid configurator.
 */
using DevExpress.Data;

namespace App.Billing
{
    internal partial class GridColumnSortBuilder : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// The primary sort comes from the columns SortByCodeAndDisplay adds, and ties are
            /// broken by those SortByNameAndDisplay adds.
            /// </summary>
            internal void ApplyCodeSort(IDtoQuery2<TestItem> query)
            {
                // The assignment inside ?? runs only while the field is null, normally the first
                // call; after that the stored delegate is passed again.
                query.SortBy(ApplyUnitRowDefaults ?? (ApplyUnitRowDefaults = Instance.SortByCodeAndDisplay), ColumnSortOrder.Descending)
                     .ThenSortBy(ApplyUnitRowOptions ?? (ApplyUnitRowOptions = Instance.SortByNameAndDisplay), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds three editable string columns in the order Code, Name, ActiveDisplay. Only the
            /// last gets a column customiser; every other optional argument is null or false, with
            /// Priority2.None.
            /// </summary>
            internal void SortByCodeAndDisplay(GridColumnConfigurator<TestItem> columns)
            {
                columns.AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn<string>(x => x.ActiveDisplay, CodedItemDisplayOrder ?? (CodedItemDisplayOrder = Instance.ApplyDisplayOrder), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets the ActiveDisplay caption from resource 13842, then calls FitToBestWidth on the
            /// same builder.
            /// </summary>
            internal void ApplyDisplayOrder(GridColumnBuilder2<TestItem, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Adds the same three columns as SortByCodeAndDisplay, but takes the ActiveDisplay
            /// customiser from the CodedItemNameOrder field.
            /// </summary>
            internal void SortByNameAndDisplay(GridColumnConfigurator<TestItem> columns)
            {
                columns.AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn<string>(x => x.ActiveDisplay, CodedItemNameOrder ?? (CodedItemNameOrder = Instance.ApplyNameOrder), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Same caption and FitToBestWidth call as ApplyDisplayOrder.
            /// </summary>
            internal void ApplyNameOrder(GridColumnBuilder2<TestItem, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Uses the five-argument AddEditableColumn overload of GridConfigurator and adds no
            /// ActiveDisplay column.
            /// </summary>
            internal void FilterByCode(GridConfigurator<TestItem> grid)
            {
                grid.AddEditableColumn<string>(x => x.Code, null, null, null, null)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null);
            }

            /// <summary>
            /// ClientSummary counterpart of ApplyCodeSort. Its cached delegates live in separate
            /// fields, so TestItem and ClientSummary delegates never share a field.
            /// </summary>
            internal void ApplyRecordCodeSort(IDtoQuery2<ClientSummary> query)
            {
                query.SortBy(ApplySecondaryRowOptions ?? (ApplySecondaryRowOptions = Instance.SortRecordByCodeAndName), ColumnSortOrder.Descending)
                     .ThenSortBy(ApplySecondaryRowLayout ?? (ApplySecondaryRowLayout = Instance.SortRecordByCodeAndDisplay), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds Code, Name and ActiveDisplay, with ActiveDisplay customised through the
            /// CodedRecordDisplayOrder cache.
            /// </summary>
            internal void SortRecordByCodeAndName(GridColumnConfigurator<ClientSummary> columns)
            {
                columns.AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn<string>(x => x.ActiveDisplay, CodedRecordDisplayOrder ?? (CodedRecordDisplayOrder = Instance.ApplyRecordDisplayOrder), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Unlike ApplyDisplayOrder, this sets only the caption and does not call
            /// FitToBestWidth.
            /// </summary>
            internal void ApplyRecordDisplayOrder(GridColumnBuilder2<ClientSummary, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds the same columns as SortRecordByCodeAndName, but ActiveDisplay uses the
            /// CodedRecordNameOrder cache.
            /// </summary>
            internal void SortRecordByCodeAndDisplay(GridColumnConfigurator<ClientSummary> columns)
            {
                columns.AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn<string>(x => x.ActiveDisplay, CodedRecordNameOrder ?? (CodedRecordNameOrder = Instance.ApplyRecordNameOrder), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Caption only, as in ApplyRecordDisplayOrder.
            /// </summary>
            internal void ApplyRecordNameOrder(GridColumnBuilder2<ClientSummary, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// ClientSummary version of FilterByCode, adding Code and Name columns only.
            /// </summary>
            internal void FilterRecordByCode(GridConfigurator<ClientSummary> grid)
            {
                grid.AddEditableColumn<string>(x => x.Code, null, null, null, null)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null);
            }
        }
    }
}
