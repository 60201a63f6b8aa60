namespace App.Billing
{
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using LIS.Express.Core.GridEntity2.Enum;
    using System;
    using System.Drawing;

    internal partial class EntityGridController<TEntity, TDTO>
    {
        /// <summary>
        /// Reads the record behind a loaded row: list sources hand over the record itself, other
        /// sources wrap it in a thread-safe proxy.
        /// </summary>
        private TDTO ToRecord(object row)
        {
            if (this.DataSourceType == GridDataSourceType.List)
            {
                return row as TDTO;
            }

            return row != null ? ((DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread)row).OriginalRow as TDTO : default(TDTO);
        }

        /// <summary>
        /// Setup of the id column CollapseAll adds when the grid has none: hidden and kept out of
        /// the customization form; CollapseAll then sorts on it.
        /// </summary>
        private static void ApplyIntSort(GridColumnBuilder2<TDTO, int> column)
        {
            column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization();
        }

        /// <summary>
        /// Setup of the Active column EnsureActiveColumn adds when the grid has none: hidden,
        /// sorted descending, as GridEditor2 sets up the same column.
        /// </summary>
        private static void ApplyBoolSort(GridColumnBuilder2<TDTO, bool> column)
        {
            column.WithCaption(ResourceStrings.GetString2(13842))
                .WithAllowSort(true)
                .WithSortOrder(DevExpress.Data.ColumnSortOrder.Descending)
                .WithVisible(false);
        }

        /// <summary>
        /// Finds the column SortBy is asked to sort on.
        /// </summary>
        private sealed class FieldNameMatcher
        {
            public string FieldName;

            internal bool MatchesFieldName(DevExpress.XtraGrid.Columns.GridColumn column)
            {
                return column.FieldName == FieldName;
            }
        }

        /// <summary>
        /// State of one column added through AddColumn: the column builder and the display text
        /// handler that shows the builder's value selector for that column only.
        /// </summary>
        private sealed class ColumnBinding<TValue>
        {
            public EntityGridController<TEntity, TDTO> Owner;
            public GridColumnBuilder2<TDTO, TValue> ColumnBinding2;

            internal void OnCustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
            {
                if (e.Column != ColumnBinding2.Column)
                {
                    return;
                }

                int handle = Owner.GridView.GetRowHandle(e.ListSourceRowIndex);
                Owner.GridView.EnsureRowLoaded(handle, row => e.DisplayText = ColumnBinding2.FieldValueSelector?.Invoke(Owner.ToRecord(row)));
            }
        }

        /// <summary>
        /// Row highlight added through AddRowStyle: rows that match are tinted with the given
        /// colour, red when none is given.
        /// </summary>
        private sealed class RowStyleBinding
        {
            public EntityGridController<TEntity, TDTO> Owner;
            public Func<TDTO, bool> ShouldHighlight;
            public Func<TDTO, Color> HighlightColor;

            internal void OnRowStyle(object sender, RowStyleEventArgs e)
            {
                if (e.RowHandle < 0)
                {
                    return;
                }

                Owner.GridView.EnsureRowLoaded(e.RowHandle, row =>
                {
                    TDTO dto = Owner.ToRecord(row);
                    if (dto == null || !ShouldHighlight(dto))
                    {
                        return;
                    }

                    e.Appearance.BackColor = Color.FromArgb(150, HighlightColor?.Invoke(dto) ?? Color.Red);
                    e.Appearance.ForeColor = Color.White;
                    e.HighPriority = true;
                });
            }
        }
    }
}
