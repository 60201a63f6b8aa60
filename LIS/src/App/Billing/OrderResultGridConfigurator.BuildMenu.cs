/*
 * Sets up a grid view of orders, with its data, its columns, toolbar actions for the chosen order
 * and a default sort.
 */
using System;
using DevExpress.XtraEditors;
using LIS.Express;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using LIS.Properties;
using System.Collections.Generic;
using ContextMenu = DevExpress.XtraBars.PopupMenu;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using LIS.Express.Core.BarItems;

namespace App.Billing
{
    internal partial class OrderResultGridConfigurator : ScannerForm
    {
        /// <summary>
        /// The menu holds two buttons and a third button that opens a submenu with two more
        /// entries; each click runs a handler of this class, some directly and some through a
        /// lambda.
        /// </summary>
        void BuildMenu(IGridView<OrderDTO> view)
        {
            // Each call returns the view, so the setup chains in one expression; the final SortBy
            // puts rows with the highest Id first.
            view.SetDataSourceObject(orderDataSource)
              .ConfigureGrid(new Action<GridColumnBuilder5<OrderDTO>>(ConfigureOrderColumns))
              .AddBarItem(new LISBarItem { Name = "[Order][ExamBtn]", Caption = Resources.Cmsg[0426], Image = LIS.Properties.Resources.Minus, ClickEvent = ClearRemovedOrders })
              .AddBarItem(new LISBarItem { Name = "[Order][CommentsBtn]", Caption = Resources.Cmsg[0427], Image = LIS.Properties.Resources.edit_oclimg16, ClickEvent = (s, e) => ProcessSelectedOrder() })
              .AddBarItem(new LISBarItem
              {
                  Name = "[Order][MenuBtn]", Caption = Resources.Cmsg[0639],
                  Children = new List<LISBarItem> {    new LISBarItem { Name = "[Order][CaseNoBtn]", Caption = Resources.Cmsg[0362], Image = LIS.Properties.Resources.Cases, ClickEvent = (s, e) => LinkSelectedOrderCases() },
                                                       new LISBarItem { Name = "[Order][FilesBtn]", Caption = Resources.Cmsg[1424], Image = LIS.Properties.Resources.Attachment, ClickEvent = ShowOrderDocuments }
                  }
              }).SetShowGroupPanel(true)
                .SortBy(y => y.Id, DevExpress.Data.ColumnSortOrder.Descending);
        }
    }
}
