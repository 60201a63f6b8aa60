/*
 * Sets up the order grid's behaviour in a single fluent chain. The grid is bound to gridView, its
 * columns are configured by ConfigureOrderColumns, and toolbar items are added, one of them a
 * submenu with two child actions. After the chain finishes, a lambda expression is built for the
 * Id property so the rows start out sorted by Id, highest first.
 */
using DevExpress.Data;
using DevExpress.XtraBars;
using LIS.Express.Core.BarItems;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace App.Billing
{
    internal partial class OrderResultGrid : ScannerForm
    {
        /// <summary>
        /// The item names, captions and the lambda parameter name all come from ResourceStrings
        /// lookups by numeric key. The keys are not shown here.
        /// </summary>
        private void BuildMenu(IGridView<OrderDTO> grid)
        {
            // The calls return the same builder, so the sort applied afterwards acts on the same
            // configured grid. The item order here is the order the items are added to the
            // toolbar.
            var configured = grid.SetDataSourceObject(gridView)
            .ConfigureGrid(new Action<GridColumnBuilder5<OrderDTO>>(ConfigureOrderColumns))
            .AddBarItem(new LISBarItem
            {
                Name = ResourceStrings.GetString2(210373),
                Caption = ResourceStrings.GetString2(159609),
                Image = LIS.Properties.Resources.Minus,
                ClickEvent = new ItemClickEventHandler(btn_Action_RemoveSelectedOrders_ItemClick)
            })
            .AddBarItem(new LISBarItem
            {
                Name = ResourceStrings.GetString2(210516),
                Caption = ResourceStrings.GetString2(161678),
                Image = LIS.Properties.Resources.edit_oclimg16,
                ClickEvent = (s, e) => OpenSelectedOrder()
            })
            .AddBarItem(new LISBarItem
            {
                Name = ResourceStrings.GetString2(257161),
                Caption = ResourceStrings.GetString2(16671),
                ClickEvent = new ItemClickEventHandler(OnOpenPageClick),
                DefaultEnabled = true
            })
            .AddBarItem(new LISBarItem
            {
                Name = ResourceStrings.GetString2(256945),
                Caption = ResourceStrings.GetString2(256305),
                ClickEvent = new ItemClickEventHandler(OnCallHistoryClick)
            })
            .AddBarItem(new LISBarItem
            {
                Name = ResourceStrings.GetString2(256882),
                Caption = ResourceStrings.GetString2(256355),
                ClickEvent = new ItemClickEventHandler(OnRefreshClicked)
            })
            .AddBarItem(new LISBarItem
            {
                Name = ResourceStrings.GetString2(211408),
                Caption = ResourceStrings.GetString2(186313),
                Children = new List<LISBarItem>
                {
                    new LISBarItem
                    {
                        // Child items are built like top-level items. They are reached through the
                        // parent item rather than added to the bar directly.
                        Name = ResourceStrings.GetString2(210307),
                        Caption = ResourceStrings.GetString2(15981),
                        Image = LIS.Properties.Resources.Cases,
                        ClickEvent = (s, e) => LinkSelectedOrderCases()
                    },
                    new LISBarItem
                    {
                        Name = ResourceStrings.GetString2(210336),
                        Caption = ResourceStrings.GetString2(16329),
                        Image = LIS.Properties.Resources.Attachment,
                        ClickEvent = new ItemClickEventHandler(btn_Action_PrintMicrobiologyAndSerologyLabels_ItemClick)
                    },
                }
            })
            .SetShowGroupPanel(true);

            // The parameter's type is OrderDTO, which makes the finished lambda a Func<OrderDTO,
            // int> as SortBy<int> requires.
            var parameter = Expression.Parameter(typeof(OrderDTO), ResourceStrings.GetString2(5935));
            // The property access is built from the getter MethodInfo of Id declared on LISDTO.
            // Expression.Property throws unless OrderDTO is assignable to LISDTO. Because the sort
            // is descending, an order with Id 42 is listed above one with Id 7.
            configured.SortBy<int>(Expression.Lambda<Func<OrderDTO, int>>(Expression.Property(parameter, typeof(LISDTO).GetMethod($"get_{nameof(LISDTO.Id)}", Type.EmptyTypes)), parameter), ColumnSortOrder.Descending);
        }
    }
}
