/*
 * Sets up the two grids of the order requisition form: the requisition list and its test results.
 * Each grid is bound to an empty typed list, given its columns and toolbar buttons, and has its
 * group panel shown and auto-filter row turned off. Requisition buttons call the associate and
 * edit handlers. Result buttons call the handlers for showing associated and not-associated rows,
 * and associated rows are highlighted in color. NotifySelectionChanged replays the current
 * selection of both grids into their row-selected handlers.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.DataTransferObjects.Results.OrderRequisition;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class OrderRequisitionForm : ScannerForm
    {
        /// <summary>
        /// Configures the requisition grid through the fluent IGridView builder, so each call
        /// returns the builder for the next.
        /// </summary>
        private void AddOrderRequisitionBars(IGridView<MIVITIX.Core.DataTransferObjects.Results.OrderRequisition.OrderRequisitionDTO> cfg)
        {
            // Binds an empty list first so the grid has a typed source before the column filters
            // from the shared ColumnSetupHandlers instance are applied.
            cfg.SetDataSourceWithType(GridDataSourceType.List, new List<MIVITIX.Core.DataTransferObjects.Results.OrderRequisition.OrderRequisitionDTO>())
               .ConfigureGrid(ColumnSetupHandlers.Instance.ApplyColumnFilters);

            // The edit button uses an async lambda, so the click returns while
            // EditSelectedRequisitionAsync is still running and the UI thread is not blocked.
            cfg.SetShowGroupPanel(true)
               .SetAutoFilter(false)
               .AddBarItem(new LISBarItem
               {
                   Name = ResourceStrings.GetString2(255356),
                   Caption = ResourceStrings.GetString2(47961),
                   Image = LIS.Properties.Resources.Minus,
                   ClickEvent = OnAssociateClick
               }).AddBarItem(new LISBarItem
               {
                   Name = ResourceStrings.GetString2(215330),
                   Caption = ResourceStrings.GetString2(161678),
                   Image = LIS.Properties.Resources.edit_oclimg16,
                   ClickEvent = async (sender, e) => await EditSelectedRequisitionAsync()
               });
        }

        // Configure Results Grid

        private void AddResultBars(IGridView<MIVITIX.Core.DataTransferObjects.Results.OrderRequisition.OrderRequisitionResultDTO> cfg)
        {
            // Results grid setup. Columns come from ConfigureResultColumns. The row highlight
            // combines the IsAssociated predicate with GetAssociatedRowColor, so the color is
            // chosen per row from that row's association state.
            cfg.SetDataSourceWithType(GridDataSourceType.List, new List<MIVITIX.Core.DataTransferObjects.Results.OrderRequisition.OrderRequisitionResultDTO>())
            .ConfigureGrid(ConfigureResultColumns)
               .AddBarItem(new LISBarItem
               {
                   Name = ResourceStrings.GetString2(272740),
                   Caption = ResourceStrings.GetString2(273267),
                   Image = LIS.Properties.Resources.Linked_icon_16,
                   ClickEvent = OnShowNotAssociatedClick
               }).AddBarItem(new LISBarItem
               {
                   Name = ResourceStrings.GetString2(272797),
                   Caption = ResourceStrings.GetString2(273324),
                   Image = LIS.Properties.Resources.Unlinked_icon_16,
                   ClickEvent = OnShowAssociatedClick
               }).SetShowGroupPanel(true)
               .SetAutoFilter(false)
                .SetRowHighlight(ColumnSetupHandlers.Instance.IsAssociated,
                                           ColumnSetupHandlers.Instance.GetAssociatedRowColor);
        }

        // Configure column specifics for Results grid delegated from cfg
        
        private void ConfigureResultColumns(GridColumnBuilder5<MIVITIX.Core.DataTransferObjects.Results.OrderRequisition.OrderRequisitionResultDTO> cfg)
        {
            // Five text columns in display order. The two code columns auto-size, TestName fills
            // the remaining width, and Associated uses the bool setup handler. Status is the only
            // column that also passes a method, GetTestStatusText, besides its alignment handler.
            cfg.AddTextColumn(r => r.OwnerCode, ColumnSetupHandlers.Instance.AutoSizeResultCodeColumn, null, null, null, null, false, Priority2.None, null, false)
               .AddTextColumn(r => r.TestCode, ColumnSetupHandlers.Instance.AutoSizeResultDisplayedColumn, null, null, null, null, false, Priority2.None, null, false)
               .AddTextColumn(r => r.TestName, ColumnSetupHandlers.Instance.FillResultColumn, null, null, null, null, false, Priority2.None, null, false)
               .AddTextColumn(r => r.Associated, ColumnSetupHandlers.Instance.ConfigureBoolResultColumn, null, null, null, null, false, Priority2.None, null, false)
               .AddTextColumn(r => r.Status, ColumnSetupHandlers.Instance.AlignTestStatusColumn, null, GetTestStatusText, null, null, false, Priority2.None, null, false);
        }

        /// <summary>
        /// Runs the requisition handler before the results handler, each with the selection its own
        /// grid currently holds.
        /// </summary>
        private void NotifySelectionChanged()
        {
            // The selected-row count, not a row handle, goes into the event args together with the
            // selected rows.
            var rowPrimaryHandle = OrderRequisitionSource.GetSelectedCount();
            var primaryRowSelected = OrderRequisitionSource.GetRows();

            OnOrderRowSelected(OrderRequisitionSource.GetGridView(),
                new RowselectedEventArgs(null, rowPrimaryHandle, primaryRowSelected));

            // The results grid is read only after the requisition handler has run, so any change
            // that handler makes to the result selection is included.
            var rowResultHandle = ResultSource.GetSelectedCount();
            var resultRowSelected = ResultSource.GetRows();

            OnResultRowSelected(ResultSource.GetGridView(),
                new RowselectedEventArgs(null, rowResultHandle, resultRowSelected));
        }
    }
}
