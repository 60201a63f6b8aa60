/*
 * Sets up the two grids of the microbiology results form: one lists orders and the other lists
 * their tests. Each grid is bound to a new empty list and gets its column layout from a delegate
 * held in a static field of the nested CachedDelegates class. Each also shows a group panel, turns
 * auto filter off, gets two toolbar items wired to this form's click handlers, and is sorted by a
 * descending id. The layout delegates are built from the shared CachedDelegates instance on first
 * use, then reused for every later grid set up in the process.
 */
using DevExpress.Data;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;

namespace App.Billing
{
    internal partial class MicrobiologyResultsForm2 : ScannerForm
    {
        /// <summary>
        /// Both toolbar items take their name and caption from the resource string table by numeric
        /// key. Sorting by OrderId descending puts an order with id 1043 above 1042 until the user
        /// changes the sort.
        /// </summary>
        private void ConfigureOrderGrid(IGridView<OrderMicrobiologyResultDTO> grid)
        {
            // The empty list fixes the data source type, so the grid starts with no rows. The ??
            // assignment builds the delegate from CachedDelegates.Instance on the first call and
            // stores it. Later calls find the field set and pass the same delegate object, instead
            // of allocating a new one from the method group each time.
            grid.SetDataSourceWithType(GridDataSourceType.List, new List<OrderMicrobiologyResultDTO>())
                .ConfigureGrid(CachedDelegates.OrderGridSetup ?? (CachedDelegates.OrderGridSetup = CachedDelegates.Instance.ConfigureColumns))
                .SetShowGroupPanel(true)
                .SetAutoFilter(false)
                .AddBarItem(new LISBarItem()
                {
                    Name = ResourceStrings.GetString2(210373),
                    Caption = ResourceStrings.GetString2(159609),
                    Image = Resources.Minus,
                    ClickEvent = OnFilterOrdersClick
                })
                .AddBarItem(new LISBarItem()
                {
                    Name = ResourceStrings.GetString2(253094),
                    Caption = ResourceStrings.GetString2(161678),
                    Image = Resources.edit_oclimg16,
                    ClickEvent = handleEditOrder
                })
                .SortBy(order => order.OrderId, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Follows the same steps as the order grid, but for test rows: a flag action and a
        /// document action, with the document item given no image, and a descending sort on
        /// OrderTestId.
        /// </summary>
        private void ConfigureTestGrid(IGridView<MicrobiologyResultTestDTO> grid)
        {
            // Uses its own cached slot, TestGridSetup, bound to BuildTestGridColumns, so the order
            // and test grids each keep a separate layout delegate.
            grid.SetDataSourceWithType(GridDataSourceType.List, new List<MicrobiologyResultTestDTO>())
                .ConfigureGrid(CachedDelegates.TestGridSetup ?? (CachedDelegates.TestGridSetup = CachedDelegates.Instance.BuildTestGridColumns))
                .SetShowGroupPanel(true)
                .SetAutoFilter(false)
                .AddBarItem(new LISBarItem()
                {
                    Name = ResourceStrings.GetString2(253192),
                    Caption = ResourceStrings.GetString2(145293),
                    Image = Resources.flag,
                    ClickEvent = OnFlagResultClick
                })
                .AddBarItem(new LISBarItem()
                {
                    Name = ResourceStrings.GetString2(253139),
                    Caption = ResourceStrings.GetString2(16329),
                    ClickEvent = handleOpenDocument
                })
                .SortBy(test => test.OrderTestId, ColumnSortOrder.Descending);
        }

        [Serializable]
        private sealed partial class CachedDelegates
        {
            /// <summary>
            /// Static delegate slots, typed by row DTO and column value type. Because they are
            /// static, every instance of this form shares them, and each slot keeps the first
            /// delegate stored in it.
            /// </summary>
            public static Action<GridColumnBuilder2<OrderMicrobiologyResultDTO, int>> SetOrderNumber;
            public static Action<GridColumnBuilder2<OrderMicrobiologyResultDTO, string>> SetOrderCode;
            public static Action<GridColumnBuilder2<OrderMicrobiologyResultDTO, string>> SetOrderStatusText;
            public static Action<GridColumnBuilder2<OrderMicrobiologyResultDTO, string>> SetOrderComment;
            public static Action<GridColumnBuilder2<OrderMicrobiologyResultDTO, string>> SetOrderReference;
            public static Action<GridColumnBuilder2<OrderMicrobiologyResultDTO, string>> SetOrderName;
            public static Action<GridColumnBuilder2<OrderMicrobiologyResultDTO, DateTime?>> SetOrderReceivedDate;
            public static Action<GridColumnBuilder2<OrderMicrobiologyResultDTO, string>> SetOrderSource;
            public static Action<GridColumnBuilder2<OrderMicrobiologyResultDTO, DateTime>> SetOrderCreatedDate;
            public static Action<GridColumnBuilder2<OrderMicrobiologyResultDTO, string>> SetOrderRequester;
            public static Action<GridColumnBuilder2<OrderMicrobiologyResultDTO, string>> SetOrderDepartment;
            public static Action<GridColumnBuilder2<OrderMicrobiologyResultDTO, DateTime?>> SetOrderCompletedDate;
            public static Action<GridColumnBuilder2<OrderMicrobiologyResultDTO, OrderStatus>> SetOrderStatus;
            public static Action<GridColumnBuilder5<OrderMicrobiologyResultDTO>> OrderGridSetup;
            public static Action<GridColumnBuilder2<MicrobiologyResultTestDTO, int>> OrderTestIdSetter;
            public static Action<GridColumnBuilder2<MicrobiologyResultTestDTO, string>> OrderCodeSetter;
            public static Action<GridColumnBuilder2<MicrobiologyResultTestDTO, string>> SetTestCode;
            public static Action<GridColumnBuilder2<MicrobiologyResultTestDTO, string>> SetTestReference;
            public static Action<GridColumnBuilder2<MicrobiologyResultTestDTO, string>> MicroFlagSetter;
            public static Action<GridColumnBuilder2<MicrobiologyResultTestDTO, TestStatus>> SetTestStatus;
            public static Action<GridColumnBuilder5<MicrobiologyResultTestDTO>> TestGridSetup;
            /// <summary>
            /// Selector delegates over order and test rows, held in static fields like the column
            /// setters above.
            /// </summary>
            public static Func<OrderMicrobiologyResultDTO, IEnumerable<MicrobiologyResultTestDTO>> SelectOrderTests;
            public static Func<OrderMicrobiologyResultDTO, int> SelectOrderId;
            public static Func<MicrobiologyResultTestDTO, int> SelectOrderTestId;
            public static Func<MicrobiologyResultTestDTO, string> SelectTestCode;

            /// <summary>
            /// Created once when the class is initialised, this shared object is the target that
            /// both cached layout delegates above are bound to.
            /// </summary>
            public static readonly CachedDelegates Instance = new CachedDelegates();
        }
    }
}
