/*
 * Declares a fluent configuration contract for a grid whose rows are LISDTO-derived objects, plus
 * a delegate for handlers that receive VetoEventArgs. Data is supplied either as a typed list
 * through SetDataSourceWithType or as an IDataSource2 object. Columns, highlighting, styling,
 * validation, filtering and bar items are then set through the other calls. The interface itself
 * states no required order between these calls.
 */
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.DataTransferObjects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq.Expressions;

namespace App.Billing
{
    /// <summary>
    /// Most members return IGridView&lt;TDto&gt; so that calls can be chained, but
    /// SetBarItemVisibility and SortBy return void and therefore end a chain.
    /// </summary>
    internal interface IGridView<TDto> where TDto : LISDTO
    {
        IGridView<TDto> SetDataSourceWithType(GridDataSourceType gridDataSourceType, IList<TDto> initializer);
        IGridView<TDto> ConfigureGrid(Action<GridColumnBuilder5<TDto>> configure);
        /// <summary>
        /// The color selector is optional and defaults to null, so a caller may pass only the
        /// condition.
        /// </summary>
        IGridView<TDto> SetRowHighlight(Func<TDto, bool> condition, Func<TDto, Color> color = null);
        IGridView<TDto> SetRowIndicatorDraw(RowIndicatorCustomDrawEventHandler handler);
        IGridView<TDto> SetShowGroupPanel(bool show);
        IGridView<TDto> SetReadOnlyRows(bool readOnly);
        IGridView<TDto> SetRowValidation(DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler handler);
        IGridView<TDto> SetRowStyle(DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler handler);
        IGridView<TDto> OnDataChanged(Action action);
        IGridView<TDto> SetAutoFilter(bool enabled);
        IGridView<TDto> AddBarItem(LIS.Express.Core.BarItems.LISBarItem item);
        void SetBarItemVisibility(BarItemVisibility visibility, IEnumerable<string> names);
        /// <summary>
        /// Both parameters are optional: the property expression defaults to null and the sort
        /// order to descending.
        /// </summary>
        void SortBy<TProperty>(Expression<System.Func<TDto, TProperty>> property = null, ColumnSortOrder sortOrder = ColumnSortOrder.Descending);
        IGridView<TDto> SetDataSourceObject(IDataSource2<TDto> dataSource);
    }

    internal delegate void ActionHandler(object sender, VetoEventArgs args);
}
