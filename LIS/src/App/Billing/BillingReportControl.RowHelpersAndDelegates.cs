/*
 * Checks and fetches grid rows, collects the Id values of the selected rows, and wires the layout
 * combo box when the billing report control is built. GetSelectedRowIds takes the IDs from Engine
 * when every data row is selected, and otherwise uses LoadColumnsAsync, which reads the Id cell of
 * each selected data row. Build shows the content panel, attaches the layout handlers and then
 * builds the combo box. The file also declares the control's delegate types and an event-args
 * class that carries a grid view controller.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using LIS.Express.Controls;
using LIS.Express.Core.Extensions;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class BillingReportControl : XtraUserControl
    {
        /// <summary>
        /// Same check as HasDataRow; this one is the predicate that counts selected data rows in
        /// GetSelectedRowIds.
        /// </summary>
        private Boolean IsDataRowIndex(int rowHandle)
        {
            return gridView.IsDataRow(rowHandle);
        }

        /// <summary>
        /// Проверяет, является ли указанная строка, строкой данных
        /// </summary>
        /// <param name="rowHandle">номер строки</param>
        private Boolean HasDataRow(Int32 rowHandle)
        {
            return gridView.IsDataRow(rowHandle);
        }
        /// <summary>
        /// Returns the row object at the handle straight from the grid, as object with no cast.
        /// </summary>
        private object GetRowObject(Int32 dataRowHandle)
        {
            return gridView.GetRow(dataRowHandle);
        }

        /// <summary>
        /// Возвращает строку с указанным индексом строки
        /// </summary>
        /// <typeparam name="E">Сущность модели, отражённая в строках представления</typeparam>
        /// <param name="dataRowHandle">Индекс строки</param>
        private object GetTypedRow<E>(Int32 dataRowHandle) where E : LISDTO { return gridView.GetRow(dataRowHandle); }

        /// <summary>
        /// Возвращает отображённую строку с заданной позиции
        /// </summary>
        /// <typeparam name="E">Сущность модели, отражённой в строках просмотра</typeparam>
        /// <param name="rowHandle">Позиция строки</param>
        private object GetTypedRowCopy<E>(Int32 rowHandle) where E : LISDTO
        {
            // E only constrains the call; the row comes from the same GetRow call as in
            // GetTypedRow, so E does not change the result.
            return gridView.GetRow(rowHandle);
        }


        /// <summary>
        /// Вспомогательный класс для передачи колонки и её закрепления
        /// </summary>
        private class ColumnFixing
        {
            public readonly FixedStyle FixedStyle;
            public readonly GridColumn Column;

            /// <summary>
            /// Both fields are readonly, so a ColumnFixing keeps one column and one fixed style for
            /// its whole life.
            /// </summary>
            public ColumnFixing(GridColumn column, FixedStyle fixedStyle)
            {
                Column = column;
                FixedStyle = fixedStyle;
            }
        }

        public async Task<IEnumerable<int>> GetSelectedRowIds()
        {          
            // When the count of data rows equals the count of selected data rows, the IDs come from the
            // engine instead of being read row by row.
            if (gridView.DataRowCount == gridView.GetSelectedRows().Count(IsDataRowIndex))
                return Engine.SelectedRowIds;
            // Example: 10 data rows with 3 of them selected gives 10 against 3, so the Id cells of
            // those 3 rows are read here. With no data rows and nothing selected both counts are
            // 0, so Engine supplies the IDs instead.
            return await LoadColumnsAsync();
        }

        public async Task<IList<int>> LoadColumnsAsync()
        {
            // The capacity comes from SelectedRowsCount, which can include group rows that the
            // filter below drops.
            var rows = new List<object>(gridView.SelectedRowsCount);

            // Negative handles, which the grid gives to group rows, are skipped. Each Id is
            // awaited in turn, in the order GetSelectedRows returns the handles.
            foreach (var id in gridView.GetSelectedRows().Where(x => x >= 0))
                rows.Add(await gridView.GetRowCellValueAsync<int>(id, nameof(MIVITIX.Core.DataTransferObjects.LISDTO.Id)));
            // The list holds boxed int values, so the cast back to int succeeds for every item.
            return rows.Cast<int>().ToList();
        }

        public async Task Build(FormEnum viewFormType)
        {
            this.contentPanel.Visible = true;

            // The handlers are attached before the combo box is built, so layout events raised
            // during its Build already reach RestoreLayout and OnLayoutRequested.
            this.layoutComboBox.ApplyLayout += RestoreLayout;
            this.layoutComboBox.GetLayout += OnLayoutRequested;

            // SaveLayout runs first, and its result is passed to the combo box's Build.
            await this.layoutComboBox.Build(viewFormType, this.SaveLayout());
        }

        /// <summary>
        /// These are the delegate types for the control's events. The ones that return bool give a
        /// result back to the code that raises the event.
        /// </summary>
        internal delegate void ExportRequestedHandler(object sender, SelectedRowsEventArgs args);
        internal delegate void GridActionHandler(CellKeyEventArgs args);
        internal delegate void DataRefreshedHandler(object sender, EventArgs args);
        internal delegate void EngineEventHandler(object sender, EngineEventArgs3 e);
        internal delegate void ColumnEventHandler(object sender, StateChangedEventArgs e);
        internal delegate bool EventFilter(object sender, EventArgs e);
        internal delegate void EnableHandler(object sender, EventArgs args);
        internal delegate bool CloseRequestedHandler(object sender, EventArgs e);
        internal delegate void CancelHandler(object sender, CancelEventArgs args);
        internal delegate void ClosingHandler(object sender, EventArgs e);
    }

    /// <summary>
    /// Carries a grid view controller to event handlers. The Engine property is private, so only
    /// code inside this class reads the stored controller.
    /// </summary>
    internal class EngineEventArgs3 : EventArgs
    {
        private readonly IGridViewController engine;

        public EngineEventArgs3(IGridViewController engine)
        {
            this.engine = engine;
        }

        private IGridViewController Engine
        {
            get { return engine; }
        }
    }
}
